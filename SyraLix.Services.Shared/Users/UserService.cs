/*
 * Client-side user operations that call the users API through one HttpClient and report every
 * outcome as an ApiResponseModel instead of throwing. Create and update go through the shared
 * PostAsync extension and the paged list through GetItemsAsync. Reading one user, locking,
 * unlocking and the short list build their requests and read responses inline, each with its own
 * Russian titles and messages. Lock and unlock validate the identifier as a Guid before any
 * request and, on success, report a confirmation in ResultInfo rather than an entity.
 */
using SyraLix.Services.Shared.Extensions;
using System.Net.Http.Json;
using System.Text;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Services.Shared.Users
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Set once in the constructor and used by every method; relative paths such as
        /// Users/Create resolve against its base address.
        /// </summary>
        readonly HttpClient _httpClient;

        /// <summary>
        /// Protected, so instances come only from a derived type that passes in the HttpClient.
        /// </summary>
        protected UserService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        /// <inheritdoc />
        public Task<ApiResponseModel<UserModel>> CreateAsync(UserCreateModel model)
        {
            // The default returnStatusCode makes PostAsync deserialize the response body into the
            // created UserModel; "Пользователь" is only the name used in its error messages.
            return _httpClient.PostAsync<UserCreateModel, UserModel>(
                model, "Users/Create",
                "Пользователь");
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<UserModel>> GetForEditAsync(string id)
        {
            ApiResponseModel<UserModel> result = new ApiResponseModel<UserModel>();

            var actionText = "Запрос данных объекта пользователь";
            var actionErrorText = "Ошибка запроса данных объекта пользователь";
            try
            {
                // Addresses the user by OData key syntax with the ID as a quoted string; doubling
                // single quotes keeps an ID such as a'b inside the literal as 'a''b', and a null
                // id gives the empty key ''.
                var response = await _httpClient.GetAsync($"odata/UsersOdata('{id?.Replace("'", "''")}')").ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    // If reading the body throws, the catch below runs before IsSuccessStatus is
                    // set, so the result still reports failure.
                    var entityResult = await response.Content.ReadFromJsonAsync<UserModel>().ConfigureAwait(false);
                    result.IsSuccessStatus = true;
                    result.EntityResult = entityResult;
                    return result;
                }

                // Reached only for a non-success status; GetErrorInfo builds ResultInfo from the
                // response with the texts above.
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Ошибка получения данных",
                    Message = $"При загрузке данных о пользователе произошла ошибка. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<UserLockCommand>> LockAsync(UserLockCommand model)
        {
            #region Lock

            ApiResponseModel<UserLockCommand> result = new ApiResponseModel<UserLockCommand>();


            // The ID must parse as a Guid, so null, blank or malformed values return here and no
            // request is sent.
            if (string.IsNullOrWhiteSpace(model.Id) || !Guid.TryParse(model.Id, out _))
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "При блокировке пользователя произошла ошибка. Детали ошибки",
                    Message = "Идентификатор пользователя передан некорректно"
                };
                return result;
            }

            try
            {
                // Sent as a PUT with the whole command as JSON, unlike create and update, which
                // POST.
                var response = await _httpClient.PutAsJsonAsync("Users/Lock", model).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    // The response body is not read, so EntityResult stays unset; success shows
                    // only through IsSuccessStatus and this confirmation in ResultInfo.
                    result.IsSuccessStatus = true;
                    result.ResultInfo = new ApiResponseInfoModel()
                    {
                        Title = "Блокировка пользователя",
                        Message = "Пользователь заблокирован"
                    };
                    return result;
                }

                // Here the action name is passed as the title and the error phrase as the error
                // text, the reverse of how the validation branch above fills Title and Message.
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, "Блокировка пользователя",
                    "При блокировке пользователя произошла ошибка. Детали ошибки");
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Блокировка пользователя",
                    Message = $"При блокировке пользователя произошла ошибка. Детали ошибки {e}"
                };
            }

            #endregion

            return result;
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<UserUnlockCommand>> UnlockAsync(UserUnlockCommand model)
        {
            #region Unlock

            ApiResponseModel<UserUnlockCommand> result = new ApiResponseModel<UserUnlockCommand>();


            // Same Guid check as LockAsync; an invalid ID returns without a request.
            if (string.IsNullOrWhiteSpace(model.Id) || !Guid.TryParse(model.Id, out _))
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "При разблокировке пользователя произошла ошибка. Детали ошибки",
                    Message = "Идентификатор пользователя передан некорректно"
                };
                return result;
            }

            try
            {
                // Mirrors LockAsync against Users/Unlock; only the path and the messages differ.
                var response = await _httpClient.PutAsJsonAsync("Users/Unlock", model).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    result.IsSuccessStatus = true;
                    result.ResultInfo = new ApiResponseInfoModel()
                    {
                        Title = "Разблокировка пользователя",
                        Message = "Пользователь разблокирован"
                    };
                    return result;
                }

                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, "Разблокировка пользователя",
                    "При разблокировке пользователя произошла ошибка. Детали ошибки");
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Разблокировка пользователя",
                    Message = $"При разблокировке пользователя произошла ошибка. Детали ошибки {e}"
                };
            }

            #endregion

            return result;
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<ODataResponceModel<UserModel>>> GetItemsAsync(int skip, int top,
            string? filter, string? orderby)
        {
            // $count=true asks for the total row count along with the page, $select limits each
            // row to these UserModel properties, and skip/top choose the page, e.g. skip 20 and
            // top 10 return rows 21 to 30.
            var by = new StringBuilder("odata/UsersOdata?\r\n" +
                                       $"$count=true\r\n" +
                                       $"&$select=\r\n" +
                                       $"{nameof(UserModel.Id)},\r\n" +
                                       $"{nameof(UserModel.LastName)},\r\n" +
                                       $"{nameof(UserModel.FirstName)},\r\n" +
                                       $"{nameof(UserModel.MidName)},\r\n" +
                                       $"{nameof(UserModel.DateOfBirth)},\r\n" +
                                       $"{nameof(UserModel.Position)},\r\n" +
                                       $"{nameof(UserModel.UserName)},\r\n" +
                                       $"{nameof(UserModel.Email)},\r\n" +
                                       $"{nameof(UserModel.LockoutEnd)},\r\n" +
                                       $"{nameof(UserModel.Roles)},\r\n" +
                                       $"{nameof(UserModel.RoleNames)}\r\n" +
                                       $"&$skip={skip}\r\n" +
                                       $"&$top={top}");

            // Only the filter is percent-encoded, e.g. "LastName ne null" becomes
            // "LastName%20ne%20null"; orderby below is appended as given.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                by.Append($"&$filter={Uri.EscapeDataString(filter)}");
            }

            // Without an explicit orderby the list falls back to LastName ascending.
            if (!string.IsNullOrWhiteSpace(orderby))
            {
                by.Append($"&$orderby={orderby}");
            }
            else
            {
                by.Append($"&$orderby={nameof(UserModel.LastName)} asc");
            }

            // GetItemsAsync deserializes the page as ODataResponceModel<UserModel> and wraps any
            // failure in ResultInfo.
            return await _httpClient.GetItemsAsync<UserModel>(by.ToString(), "Пользователь").ConfigureAwait(false);
        }

        /// <summary>
        /// GetItemsShortAsync
        /// </summary>
        /// <param name="defaultFilter">Фильтр по умолчанию (необходим для учета настроек системы 
        /// и иных фильтров - например - по Designation</param>
        /// <returns></returns>
        public async Task<ApiResponseModel<ODataResponceModel<UserInfoModel>>> GetItemsShortAsync(string defaultFilter = "")
        {
            ApiResponseModel<ODataResponceModel<UserInfoModel>> result = new ApiResponseModel<ODataResponceModel<UserInfoModel>>();

            var actionText = "Запрос пользователей";
            var actionErrorText = "Ошибка запроса пользователей";
            try
            {
                // Requests only the ID and name fields sorted by LastName and sends no $skip or
                // $top; defaultFilter is appended unencoded when not blank and left out otherwise.
                var response = await _httpClient.GetAsync("odata/UsersOdata?\r\n" +
                                                          $"$select=Id,LastName,FirstName,MidName&\r\n" +
                                                          $"$orderby=LastName" +
                                                          (string.IsNullOrWhiteSpace(defaultFilter) ? "" : $"&$filter={defaultFilter}")).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    var entityResult = await response.Content.ReadFromJsonAsync<ODataResponceModel<UserInfoModel>>().ConfigureAwait(false);
                    result.IsSuccessStatus = true;
                    result.EntityResult = entityResult;
                    return result;
                }
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Ошибка получения данных",
                    Message = $"При загрузке данных произошла ошибка. Попробуйте зайти на страницу снова. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<UserModel>> UpdateAsync(UserEditModel model)
        {
            // Posts the edit model to Users/Update and, like CreateAsync, reads the resulting
            // UserModel from the response body.
            return _httpClient.PostAsync<UserEditModel, UserModel>(
                model, "Users/Update",
                "Пользователь");
        }
    }
}
