/*
 * Holds a user's profile, lockout and role data for display, along with constants for messages,
 * routes and limits. ToString, which Name also exposes, prefers the full name and falls back to
 * Email when LastName is blank. GetDaysToNextBirthday counts whole days from today's local date to
 * the next anniversary of DateOfBirth.
 */
namespace SyraLix.Shared.Models.Users;

public sealed class UserModel
{
    public const int PositionMaxLength = 512;

    public const string LockUserText = "Блокировка пользователя";

    public const string UnlockUserText = "Разблокировка пользователя";

    public const string LoadUserErrorText = "При загрузке данных о пользователе произошла ошибка. Детали ошибки";

    public const string LockUserErrorText = "При блокировке пользователя произошла ошибка. Детали ошибки";

    public const string LockUserValidationErrorText = "Идентификатор пользователя передан некорректно";

    public const string LockUserSuccessText = "Пользователь заблокирован";

    public const string UnlockUserErrorText = "При разблокировке пользователя произошла ошибка. Детали ошибки"; 
    
    public const string UnlockUserValidationErrorText = "Идентификатор пользователя передан некорректно";

    public const string UnlockUserSuccessText = "Пользователь разблокирован";

    public const string ObjectTitle = "Пользователь";

    public const string ObjectsTitle = "Пользователи";

    public const string ObjectServiceRoute = "Users";

    public const string ObjectODataServiceRoute = "UsersOdata";

    public const int DaysCountToBirthdayToIndicate = 14;

    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; set; } = null!;

    /// <summary>
    /// Фамилия
    /// </summary>
    public string? LastName { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    public string? FirstName { get; set; }

    /// <summary>
    /// Отчество
    /// </summary>
    public string? MidName { get; set; }

    /// <summary>
    /// Дата рождения
    /// </summary>
    public DateTime? DateOfBirth { get; set; }

    /// <summary>
    /// Должность
    /// </summary>
    public string? Position { get; set; }

    /// <summary>
    /// Юзернейм
    /// </summary>
    public string? UserName { get; set; }

    /// <summary>
    /// Имя пользователя
    /// </summary>
    public string Name => ToString();

    public override string ToString()
    {
        // When LastName is null, empty or whitespace, the result is Email, which may itself be
        // null. Otherwise the joined name is trimmed, so a null MidName leaves no trailing space.
        return !string.IsNullOrWhiteSpace(LastName) ? $"{LastName} {FirstName} {MidName}".Trim() : Email;
    }

    /// <summary>
    /// Электронная почта
    /// </summary>
    public string? Email { get; set; }

    /// <summary>
    /// Дата окончания блокировки
    /// </summary>
    public DateTime? LockoutEnd { get; set; }

    /// <summary>
    /// Роли
    /// </summary>
    public string? Roles { get; set; }

    /// <summary>
    /// Наименования ролей
    /// </summary>
    public string? RoleNames { get; set; }

    /// <summary>
    /// Returns whole days as a double. Only dates are compared, so the time of day never adds a
    /// fraction. A result of 0 means either that there is no birth date or that the birthday is
    /// today.
    /// </summary>
    public double GetDaysToNextBirthday()
    {
        if (DateOfBirth == null)
        {
            return 0;
        }

        var birthdayDay = DateOfBirth.Value.Day;
        var birthdayMonth = DateOfBirth.Value.Month;

        // A match on day and month counts as a birthday today, and this check runs before any date
        // is built.
        if (DateTime.Now.Day == birthdayDay && DateTime.Now.Month == birthdayMonth)
        {
            return 0;
        }

        // Clamping the day to the length of the month lets a 29 February birthday fall on 28
        // February in a non-leap year.
        var birthdayThisYear = new DateTime(DateTime.Now.Year, birthdayMonth,
            Math.Min(birthdayDay, DateTime.DaysInMonth(DateTime.Now.Year, birthdayMonth)));

        // A birthday still ahead this year is counted directly: with today 10 March and a birthday
        // on 15 March, the result is 5.
        if (birthdayThisYear.Date > DateTime.Now.Date)
        {
            return (birthdayThisYear.Date - DateTime.Now.Date).TotalDays;
        }

        // Otherwise this year's date has passed, so next year's date is used, clamped the same
        // way. With today 20 December and a birthday on 5 January, the result is 16.
        var birthdayNextYear = new DateTime(DateTime.Now.AddYears(1).Year, birthdayMonth,
            Math.Min(birthdayDay, DateTime.DaysInMonth(DateTime.Now.AddYears(1).Year, birthdayMonth)));

        return (birthdayNextYear.Date - DateTime.Now.Date).TotalDays;
    }
}
