using System.Net;
using System.Net.Http.Json;
using SyraLix.Shared.Models;

namespace SyraLix.Services.Shared.Extensions
{
    /// <summary>
    /// Wraps HttpClient calls so that callers always get an ApiResponseModel back. Transport
    /// errors, timeouts and JSON errors are all caught and turned into ResultInfo instead of being
    /// thrown.
    /// </summary>
    public static class ApiCallExtensions
    {
        /// <summary>
        /// Обращение к a api с методом POST. Название метода формируется автоматически из названия типа. 
        /// Например, асинхронный метод Create для сервиса рабочих элементов: WorkItems.Create, 
        /// для rⁿewa - Reviews.Create
        /// </summary>
        /// <typeparam name="T">Тип, который нужно передать в POST
        /// </typeparam>
        /// <typeparam name="Y">Тип, который нужно получить 
        /// (оборачивается в объект ApiResponseModel)</typeparam>
        /// <param name="httpClient">Представляет класс для отправки HTTP-запросов и получения HTTP-ответов от ресурса, 
        /// идентифицированного URI-адресом.</param>
        /// <param name="model">Данные для передачи</param>
        /// <param name="method">Название метода api</param>
        /// <param name="methodName">Название метода api (используется для отлова ошибок)</param>
        /// <param name="returnStatusCode">Возвратить код ответа</param>
        /// <returns>Результат запроса в обертке ApiResponseModel</returns>
        public static async Task<ApiResponseModel<Y>> PostAsync<T, Y>(this HttpClient httpClient, T model, string method, string methodName,
            HttpStatusCode returnStatusCode = HttpStatusCode.NotFound)
        {
            #region Locals

            var result = new ApiResponseModel<Y>();

            #endregion
            // HttpClient does not throw on 4xx/5xx, so those are handled by the status check
            // below. The catch only sees failures such as no connection, a timeout
            // (TaskCanceledException) or a body that cannot be read as Y.
            try
            {
                // method is sent as the request URI, so a relative value is resolved against the
                // client's BaseAddress.
                var response = await httpClient.PostAsJsonAsync(method, model).ConfigureAwait(false);

                // On an error status the body is passed to ProblemDetail.GetErrorInfo and
                // EntityResult is left unset.
                if (!response.IsSuccessStatusCode)
                {
                    result.ResultInfo = await ProblemDetail.GetErrorInfo(response,
                        methodName, "Ошибка сохранения данных " + methodName);
                    return result;
                }

                // returnStatusCode works only as a switch. The body is deserialized only while it
                // keeps its default NotFound. Any other value skips reading, and EntityResult
                // stays default(Y) even on success.
                if (returnStatusCode == HttpStatusCode.NotFound)
                {
                    var entityResult = await response.Content.ReadFromJsonAsync<Y>().ConfigureAwait(false);
                    result.EntityResult = entityResult;
                }

                // This is set only after reading the body. If deserialization throws, the catch
                // runs and IsSuccessStatus is not set here.
                result.IsSuccessStatus = true;
            }
            catch (Exception e)
            {
                // The message holds e.ToString(), so it includes the exception type and stack
                // trace.
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Ошибка сохранения",
                    Message = $"При сохранении {methodName} произошла ошибка. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }

        /// <summary>
        /// Обращение к a api с методом DELETE. Название метода формируется автоматически из названия типа. 
        /// Например, асинхронный метод Delete для сервиса рабочих элементов: WorkItems.Delete, 
        /// для rⁿewa - Reviews.Delete
        /// </summary>
        /// <typeparam name="Y"></typeparam>
        /// <param name="httpClient"></param>
        /// <param name="method"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public static async Task<ApiResponseModel<Y>> DeleteAsync<Y>(this HttpClient httpClient,
            string method, string methodName)
        {
            #region Locals

            var result = new ApiResponseModel<Y>();

            #endregion
            try
            {
                // DELETE never reads the response body, so EntityResult is always left unset for
                // every Y.
                var response = await httpClient.DeleteAsync(method).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    // The error text is built with methodName appended, for example "Ошибка
                    // удаления данных " + "WorkItems".
                    result.ResultInfo = await ProblemDetail.GetErrorInfo(response, methodName, "Ошибка удаления данных " + methodName).ConfigureAwait(false);
                    return result;
                }

                result.IsSuccessStatus = true;
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Ошибка удаления",
                    Message = $"При удалении {methodName} произошла ошибка. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }

        /// <summary>
        /// Обращение к a api с методом GET
        /// </summary>
        /// <typeparam name="Y">Тип, который нужно получить
        /// (оборачивается в объект ApiResponseModel)</typeparam>
        /// <param name="httpClient"></param>
        /// <param name="method">Название метода api</param>
        /// <param name="methodName">Название метода api (используется для отлова ошибок)</param>
        /// <param name="returnStatusCode">Возвратить код ответа</param>
        /// <returns>Результат запроса в обертке ApiResponseModel</returns>
        public static async Task<ApiResponseModel<Y>> GetAsync<Y>(this HttpClient httpClient,
            string method, string methodName, HttpStatusCode returnStatusCode = HttpStatusCode.NotFound)
        {
            #region Locals

            var result = new ApiResponseModel<Y>();

            #endregion
            try
            {
                var response = await httpClient.GetAsync(method).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    result.ResultInfo = await ProblemDetail.GetErrorInfo(response, methodName, "Ошибка сохранения данных " + methodName);
                    return result;
                }


                // Same switch as in PostAsync: any returnStatusCode other than NotFound leaves
                // EntityResult at default(Y).
                if (returnStatusCode == HttpStatusCode.NotFound)
                {
                    var entityResult = await response.Content.ReadFromJsonAsync<Y>().ConfigureAwait(false);
                    result.EntityResult = entityResult;
                }

                result.IsSuccessStatus = true;
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Ошибка сохранения",
                    Message = $"При сохранении {methodName} произошла ошибка. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }

        /// <summary>
        /// Обращение к a api с методом GET
        /// </summary>
        /// <remarks>Используется для получения оина объекта</remarks>
        /// <typeparam name="Y">Тип, который нужно получить
        /// (оборачивается в объект ApiResponseModel)</typeparam>
        /// <param name="httpClient"></param>
        /// <param name="method">Название метода api</param>
        /// <param name="methodName">Название метода api (используется для отлова ошибок)</param>
        /// <param name="returnStatusCode">Возвратить код ответа</param>
        /// <returns>Результат запроса в обертке ApiResponseModel</returns>
        public static async Task<ApiResponseModel<Y>> GetItemAsync<Y>(this HttpClient httpClient,
            string method, string methodName,
            HttpStatusCode returnStatusCode = HttpStatusCode.NotFound)
        {
            #region Locals

            var result = new ApiResponseModel<Y>();

            var actionText = "Запрос данных объекта " + methodName;
            var actionErrorText = "Ошибка запроса данных объекта " + methodName;

            #endregion
            try
            {
                // Unlike GetAsync, returnStatusCode is ignored here, and the body is always read
                // on success.
                var response = await httpClient.GetAsync(method).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    var entityResult = await response.Content.ReadFromJsonAsync<Y>().ConfigureAwait(false);
                    // The success flag is set only after ReadFromJsonAsync returns. A malformed
                    // body goes to the catch with the flag not set.
                    result.IsSuccessStatus = true;
                    result.EntityResult = entityResult;
                    return result;
                }
                // Only error statuses reach this line, because the success branch returns early.
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
            catch (Exception e)
            {
                result.ResultInfo = new ApiResponseInfoModel()
                {
                    Title = "Ошибка получения данных",
                    Message = $"При загрузке данных о {methodName} произошла ошибка. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }

        /// <summary>
        /// Обращение к a api с методом GET
        /// </summary>
        /// <remarks>Используется для получения оина объекта</remarks>
        /// <typeparam name="Y">Тип, который нужно получить
        /// (оборачивается в объект ApiResponseModel)</typeparam>
        /// <param name="httpClient"></param>
        /// <param name="filter">Фильтр odata (фильтрация, номер страницы, количество на странице и тд)</param>
        /// <param name="methodName">Название метода api (используется для отлова ошибок)</param>
        /// <param name="returnStatusCode">Возвратить код ответа</param>
        /// <returns>Результат запроса в обертке ApiResponseModel</returns>
        public static async Task<ApiResponseModel<ODataResponceModel<Y>>> GetItemsAsync<Y>(this HttpClient httpClient,
            string filter, string methodName,
            HttpStatusCode returnStatusCode = HttpStatusCode.NotFound)
        {
            #region Locals

            var result = new ApiResponseModel<ODataResponceModel<Y>>();

            var actionText = "Запрос " + methodName;
            var actionErrorText = "Ошибка запроса " + methodName;

            #endregion
            try
            {
                // filter is the whole relative request URI, OData query included, and it is passed
                // unchanged.
                var response = await httpClient.GetAsync(filter).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    // The body must match the ODataResponceModel<Y> envelope, not a bare
                    // collection. Otherwise deserialization throws and the catch reports it.
                    var entityResult = await response.Content.ReadFromJsonAsync<ODataResponceModel<Y>>().ConfigureAwait(false);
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
                    Message = $"При загрузке данных о {methodName} произошла ошибка. Детали ошибки" + $": {e}"
                };
            }

            return result;
        }
    }
}
