/*
 * Sub-project capacity model giving hours per day and price per hour for a user on an activity
 * within a sub-project, over an optional date range. It also carries display names, Russian
 * validation texts and service routes.
 */
namespace SyraLix.Shared.Models.SubProjectCapacities;

public sealed class SubProjectCapacityModel : BaseModel
{
    /// <summary>
    /// Validation messages, one for each required input: hours, price, activity, user and
    /// sub-project.
    /// </summary>
    public const string HoursPerDayRequiredValidatorText = "Необходимо указать часы.";
    public const string PricePerHourRequiredValidatorText = "Необходимо указать цену.";
    public const string ActivityIdRequiredValidatorText = "Необходимо указать активность.";
    public const string UserIdRequiredValidatorText = "Необходимо указать сотрудника.";
    public const string SubProjectIdRequiredValidatorText = "Необходимо указать этап.";

    public const string ObjectTitle = "Емкость этапа";
    public const string ObjectsTitle = "Емкости этапа";
    public const string ObjectServiceRoute = "SubProjectCapacities";
    public const string ObjectODataServiceRoute = "SubProjectCapacitiesOdata";

    public decimal HoursPerDay { get; set; }
    public decimal PricePerHour { get; set; }

    /// <summary>
    /// Both ends are nullable, so the range may be open on either side.
    /// </summary>
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }

    public long ActivityId { get; set; }
    public string ActivityName { get; set; }
    public string UserId { get; set; }
    public string UserName { get; set; }

    public long SubProjectId { get; set; }
    public string SubProjectName { get; set; }
}
