/*
 * Holds shared validation messages. The max-length text is a format template whose {0} placeholder
 * takes the limit; the activity validator fills it with 512.
 */
namespace SyraLix.Application.Common;

internal static class ValidationCommonMessages
{
    internal const string IdIsRequiredValidatorText = "Необходимо указать идентификатор объекта.";
    internal const string ObjectCantBeNullValidatorText = "Объект не может быть null";
    internal const string NameIsRequiredValidatorText = "Название обязательно для заполнения.";
    internal const string NameMaxLengthValidatorTextTemplate = "Название не должно превышать {0} символов";
}
