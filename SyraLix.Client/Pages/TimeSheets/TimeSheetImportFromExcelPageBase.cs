/*
 * Code-behind for a page that uploads a timesheet Excel file and shows the lines the server could
 * not import. The file content is expected in FileContent before Submit runs; Submit copies it
 * into the posted model, sends it to the "import" path under the timesheet Excel endpoint and
 * turns the returned JSON list of messages into a display string. A successful import is also
 * logged through JavaScript interop, and Cancel goes back to the timesheet list.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Radzen;
using System.Text.Json;
using SyraLix.Client.Services;
using SyraLix.Client.Shared;
using SyraLix.Shared.Models.Customers;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Client.Pages.TimeSheets
{
    public class TimeSheetImportFromExcelPageBase : LocalizationComponentBase<Resources.TimeSheets.TimeSheetResources>
    {
        public TimeSheetImportFromExcelPageBase() : base()
        {
        }

        [Inject]
        private DialogService DialogService { get; set; }

        [Inject]
        private NotificationsService NotificationsService { get; set; }

        [Inject]
        public HttpInterceptorService? interceptor { get; set; }

        /// <summary>
        /// Supplied by the parent component; Submit receives its model as an argument.
        /// </summary>
        [Parameter]
        public TimeSheetImportFileModel? Model { get; set; }

        public string FileName { get; set; }

        public long? FileSize { get; set; }

        public string FileContent { get; set; }

        public string? ImportResult { get; set; }

        protected async Task Submit(TimeSheetImportFileModel args)
        {
            var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
            try
            {
                var customerHttpClient = Context.CreateCompanyODataClient($"Customers");
                var customer = await customerHttpClient.GetFromJsonAsync<CustomerModel>("", Context.SerializationOptions);

                // The model is posted with the file body taken from FileContent, not from whatever
                // File held before.
                args.File = FileContent;
                var response = await httpClient.PostAsJsonAsync("import", args, Context.SerializationOptions);

                if (response.IsSuccessStatusCode)
                {

                    var importString = "Не импортировано следующее: <br/> ";
                    // The response body must be a JSON array of strings; for ["a", "b"]
                    // ImportResult becomes the header followed by " -> a -> b", and an empty array
                    // leaves only the header.
                    foreach (var msg in JsonSerializer.Deserialize<List<string>>(await response.Content.ReadAsStringAsync()))
                    {
                        importString += $" -> {msg}";
                    }

                    ImportResult = importString;
                    // FileName goes into the audit log as TimeSheets_{FileName}, together with
                    // client IP, region, city, customer name and user name.
                    await JSRuntime.InvokeVoidAsync("aiLog.logAdminEvent", "Импортировали ТШ", $"TimeSheets_{FileName}", interceptor.IpPublicClient.ToString(), customer.Name, interceptor.StateProvinceName, interceptor.City, Context.Identity.Name);

                    NotificationsService.SetAlert("alert-success", "Тшейки импортированы!", "Если что-то пошло не так, нажмите 'Отменить'");
                }
            }
            catch (HttpRequestException e)
            {
                NotificationsService.SetAlert("alert-warning", "Упс! Что-то пошло не так...", e.Message);
            }

        }

        /// <summary>
        /// Leaves the page for the timesheet list without posting anything.
        /// </summary>
        protected void Cancel()
        {
            NavigationManager.NavigateTo("/timesheet");
        }
    }
}
