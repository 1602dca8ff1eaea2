/*
 * Validates the external task lookup query: the project id must be above zero and the external
 * task number must not be empty. Each rule reports its own Russian message, and both rules are
 * checked independently.
 */
using FluentValidation;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Queries.GetExternalTaskInfo;

public sealed class GetExternalTaskInfoQueryValidator : AbstractValidator<TimeSheetGetExternalTaskInfoQuery>
{
    private const string ProjectIdRequiredValidatorText = "Необходимо указать идентификатор проекта.";
    private const string ExternalTaskIdRequiredValidatorText = "Необходимо указать номер задачи.";

    public GetExternalTaskInfoQueryValidator()
    {
        RuleFor(v => v.ProjectId)
            .GreaterThan(0)
                .WithMessage(_ => ProjectIdRequiredValidatorText);

        RuleFor(v => v.ExternalTaskId)
            .NotEmpty()
                .WithMessage(_ => ExternalTaskIdRequiredValidatorText);
    }
}
