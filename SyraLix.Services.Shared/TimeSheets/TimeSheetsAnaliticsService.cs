/*
 * Builds analytics queries over timesheet records and sends them through one HttpClient, returning
 * every outcome wrapped in ApiResponseModel instead of throwing. The two OData methods compose an
 * $apply expression: a filter, then a groupby with a summed Hours aggregate. They pass it to the
 * GetItemAsync extension, which deserializes the grouped rows as a list. The monthly progress
 * method instead posts its query object as JSON and reads the response itself. Input that cannot
 * form a meaningful request is rejected before any HTTP call, with ResultInfo set and
 * IsSuccessStatus left false.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using System.Net.Http.Json;

namespace SyraLix.Services.Shared.TimeSheets
{
    public sealed class TimeSheetsAnaliticsService : ITimeSheetsAnaliticsService
    {
        /// <summary>
        /// Shared by all three methods; relative paths such as odata/TimeSheetsOdata are resolved
        /// by this client, so it needs a base address pointing at the API.
        /// </summary>
        private readonly HttpClient _httpClient;

        private const string GetHoursByActivityText = "Запрос аналитики Часы ТШ по активности";
        private const string GetTimeSheetProgressInMonthText = "Запрос аналитики прогресс заполнения ТШ";
        private const string GetHoursByActivityProjectIncorrectText = "Неправильно указан проект";
        private const string GetTimeSheetProgressInMonthIncorrectText = "Данные для запроса сформированы неправильно";
        private const string ErrorText = "Ошибка получения данных";
        private const string GetTimeSheetProgressInMonthErrorText = "Ошибка получения данных по прогрессу заполнения ТШ";

        public TimeSheetsAnaliticsService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<List<TimeSheetsHoursByActivityModel>>> GetHoursByActivityAsync(
            long projectId, long subprojectId, 
            IEnumerable<string> userIds, 
            DateTime startDate, DateTime endDate)
        {
            var result = new ApiResponseModel<List<TimeSheetsHoursByActivityModel>>();

            // At least one of project or users must narrow the query: projectId 0 with a null or
            // empty userIds is rejected here, while projectId 0 with users, or a positive
            // projectId with no users, goes on to the request.
            if(projectId <= 0 && (userIds == null || !userIds.Any()))
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = GetHoursByActivityText,
                    Message = GetHoursByActivityProjectIncorrectText
                };
                return result;
            }
            try
            {
                // Each optional condition ends in "and " because the date range always follows, so
                // any combination still forms one chain; e.g. projectId 5, subprojectId 0 and
                // users {"a'b"} give "ProjectId eq 5 and  AuthorId in ('a''b') and TimeSheetDate
                // ge ...".
                var subProjectCondition = subprojectId <= 0 ? "" : $"{nameof(TimeSheetModel.SubProjectId)} eq {subprojectId} and ";
                var projectCondition = projectId <= 0 ? "" : $"{nameof(TimeSheetModel.ProjectId)} eq {projectId} and ";
                // Single quotes inside each ID are doubled, the OData escape for string literals,
                // so an ID cannot close the quoted list early.
                var usersCondition = userIds == null || !userIds.Any() ? "" : "AuthorId in ('" + string.Join("','", userIds.Select(id => id?.Replace("'", "''"))) + "') and ";

                // Rows are filtered first and then grouped by ActivityName with Hours summed into
                // TotalHours, giving one row per activity; both dates are written as yyyy-MM-dd
                // and are inclusive through ge and le.
                var by = "odata/TimeSheetsOdata?\r\n" +
                    $"            $apply=filter({projectCondition} {subProjectCondition} {usersCondition} " +
                    $"{nameof(TimeSheetModel.TimeSheetDate)} ge {startDate:yyyy-MM-dd} and " +
                    $"{nameof(TimeSheetModel.TimeSheetDate)} le {endDate:yyyy-MM-dd})\r\n" +
                    $"/groupby(({nameof(TimeSheetModel.ActivityName)}),\r\n" +
                    $"aggregate({nameof(TimeSheetModel.Hours)} with sum as TotalHours))";

                // GetItemAsync already turns HTTP and deserialization failures into ResultInfo, so
                // the catch below covers failures raised before that call, such as an exception
                // while enumerating userIds.
                return await _httpClient.GetItemAsync<List<TimeSheetsHoursByActivityModel>>(by, "Часы ТШ по активности").ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = GetHoursByActivityText,
                    Message = $"{ErrorText} {e}"
                };
            }

            return result;
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<TimeSheetGetProgressInMonthResponse>> GetTimeSheetProgressInMonth(
            TimeSheetGetProgressInMonthQuery query)
        {
            var result = new ApiResponseModel<TimeSheetGetProgressInMonthResponse>();

            // Only a positive Year and Month and a UserId that parses as a Guid pass; anything
            // else returns here without sending a request.
            if (query.Year <= 0 || query.Month <= 0 || !Guid.TryParse(query.UserId, out _))
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = GetTimeSheetProgressInMonthText,
                    Message = GetTimeSheetProgressInMonthIncorrectText
                };
                return result;
            }
            try
            {
                // The whole query object travels as the JSON body of a POST to this action path
                // rather than as an OData URL.
                var response = await _httpClient.PostAsJsonAsync("TimeSheets/GetTimeSheetProgressInMonth", query)
                    .ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    result.IsSuccessStatus = true;
                    result.EntityResult = await response.Content.ReadFromJsonAsync<TimeSheetGetProgressInMonthResponse>().ConfigureAwait(false);
                }
                else
                {
                    // Reached only for a non-success status; ProblemDetail.GetErrorInfo builds
                    // ResultInfo from the failed response using the title and error text given
                    // here.
                    result.ResultInfo = await ProblemDetail.GetErrorInfo(response, GetTimeSheetProgressInMonthText, 
                        GetTimeSheetProgressInMonthErrorText);
                }
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = GetTimeSheetProgressInMonthText,
                    Message = $"{ErrorText} {e}"
                };
            }

            return result;
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<List<TimeSheetSchedulerModel>>> GetItemsForScheduler(
            DateTime startDate, DateTime endDate, IEnumerable<string> userIds)
        {
            var result = new ApiResponseModel<List<TimeSheetSchedulerModel>>();
            try
            {

                // Same quoting as in GetHoursByActivityAsync; with no users the filter narrows by
                // date alone, so rows from every author in the range are summed.
                var usersCondition = userIds == null || !userIds.Any() ? "" : "AuthorId in ('" + string.Join("','", userIds.Select(id => id?.Replace("'", "''"))) + "') and ";

                // Grouping by TimeSheetDate yields one row per day with that day's Hours summed,
                // and the alias reuses the name Hours so each row carries a Hours value next to
                // its TimeSheetDate.
                var by = "odata/TimeSheetsOdata?\r\n" +
                    $"            $apply=filter({usersCondition} " +
                    $"{nameof(TimeSheetModel.TimeSheetDate)} ge {startDate:yyyy-MM-dd} and " +
                    $"{nameof(TimeSheetModel.TimeSheetDate)} le {endDate:yyyy-MM-dd})\r\n" +
                    $"/groupby(({nameof(TimeSheetModel.TimeSheetDate)}),\r\n" +
                    $"aggregate({nameof(TimeSheetModel.Hours)} with sum as {nameof(TimeSheetModel.Hours)}))";

                return await _httpClient.GetItemAsync<List<TimeSheetSchedulerModel>>(by, "Часы ТШ по активности").ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = GetHoursByActivityText,
                    Message = $"{ErrorText} {e}"
                };
            }

            return result;
        }
    }
}
