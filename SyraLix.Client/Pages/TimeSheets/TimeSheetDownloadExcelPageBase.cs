/*
 * Code-behind for a dialog that builds a timesheet Excel export query, lets the user narrow it by
 * customer, project, subproject, activity, status and users, and returns the generated workbook to
 * the caller. On initialization it seeds the query with default dates and loads every filter list
 * from the company OData service under the "TimeSheets/excel" base. Project and subproject
 * selection handlers reload the dependent lists, so a subproject or activity list follows what is
 * chosen one level above. Submit posts the query, hands the file stream back through the dialog
 * service and logs the export through JavaScript interop.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using System.Security.Claims;
using SyraLix.Client.Services;
using SyraLix.Client.Shared;
using SyraLix.Shared.Models.Customers;
using SyraLix.Shared.Models.ProjectActivities;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Shared.Models.TimeSheets;
using SyraLix.Shared.Models.Users;
using DateTimeHelper = SyraLix.Shared.Helpers.DateTimeHelper;

namespace SyraLix.Client.Pages.TimeSheets
{
    /// <summary>
    /// Inherits localization from the timesheet resource set; Context, JSRuntime and
    /// NavigationManager used below come from the base component.
    /// </summary>
    public class TimeSheetDownloadExcelPageBase : LocalizationComponentBase<Resources.TimeSheets.TimeSheetResources>
    {
        public TimeSheetDownloadExcelPageBase() : base()
        {
        }

        [Inject]
        private DialogService DialogService { get; set; }

        [Inject]
        private NotificationsService NotificationsService { get; set; }

        [Inject]
        public HttpInterceptorService? interceptor { get; set; }

        /// <summary>
        /// Form model bound to the dialog and posted as-is on submit; it is null until
        /// OnInitializedAsync has run.
        /// </summary>
        public TimeSheetGetExcelQuery? Model { get; set; }

        public IEnumerable<CustomerShortModel>? Customers { get; set; }

        public IEnumerable<ProjectModel>? Projects { get; set; }

        public IEnumerable<SubProjectModel>? SubProjects { get; set; }

        public IEnumerable<ActivityModel>? Activities { get; set; }

        public IEnumerable<int>? Statuses { get; set; }

        public List<string>? SelectedUsers { get; set; }

        /// <summary>
        /// Dropdown component references; no code in this class reads them.
        /// </summary>
        public RadzenDropDown<IEnumerable<long>> ProjectsDropDown { get; set; }

        public RadzenDropDown<IEnumerable<long>> SubProjectsDropDown { get; set; }

        public RadzenDropDown<IEnumerable<long>> ActivitiesDropDown { get; set; }

        public bool IsCurrentUserIsSimpleUser { get; set; }

        /// <summary>
        /// Employee type 1 marks a simple user, whose own pin code is put into the query; for every
        /// other type PinCode starts null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsCurrentUserIsSimpleUser = Context.Identity.GetEmployeeType() == 1;
            var userPinCode = IsCurrentUserIsSimpleUser ? await Context.Identity.GetPinCode() : null;

            // Both bounds are derived from the first day of the current month through
            // DateTimeHelper; the empty ID lists let the change handlers call Count() without a
            // null check on the lists.
            Model = new TimeSheetGetExcelQuery
            {
                StartDate = DateTimeHelper.GetStartDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)),
                EndDate = DateTimeHelper.GetEndDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)),
                PinCode = userPinCode,
                SubProjectIds = new List<long>(),
                ProjectIds = new List<long>()
            };

            var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
            // The four lists load one after another, each sorted by Name; the status list is built
            // locally from the TimeSheetStatus enum values as integers.
            Customers = await httpClient.GetFromJsonAsync<ODataServiceResult<CustomerShortModel>>(
                $"CustomersOdata?$orderby=Name asc",
                Context.SerializationOptions)
                .ContinueWith(response => response.Result.Items);
            Projects = await httpClient.GetFromJsonAsync<ODataServiceResult<ProjectModel>>(
                $"ProjectsOdata?$orderby=Name asc",
                Context.SerializationOptions)
                .ContinueWith(response => response.Result.Items);
            SubProjects = await httpClient.GetFromJsonAsync<ODataServiceResult<SubProjectModel>>(
                $"SubProjectsOdata?$orderby=Name asc",
                Context.SerializationOptions)
                .ContinueWith(response => response.Result.Items);
            Activities = await httpClient.GetFromJsonAsync<ODataServiceResult<ActivityModel>>($"ActivitiesOdata?$orderby=Name asc", Context.SerializationOptions)
                .ContinueWith(response => response.Result.Items);
            Statuses = Enum.GetValues(typeof(TimeSheetStatus)).Cast<int>().ToList();
        }

        protected async Task Submit(TimeSheetGetExcelQuery args)
        {

            try
            {
                var customerHttpClient = Context.CreateCompanyODataClient($"Customers");
                // The customer is fetched only so its name can go into the audit log below.
                var customer = await customerHttpClient.GetFromJsonAsync<CustomerModel>("", Context.SerializationOptions);

                var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
                var response = await httpClient.PostAsJsonAsync("", args, Context.SerializationOptions);

                // Only a success status leads to a result; a failed status closes nothing and
                // shows no notification, and only HttpRequestException reaches the catch below.
                if (response.IsSuccessStatusCode)
                {
                    var blobStream = await response.Content.ReadAsStreamAsync();
                    // The body is copied into a MemoryStream and rewound to position 0, so the
                    // dialog's caller reads the workbook from its first byte rather than from the
                    // end left by CopyTo.
                    var ms = new MemoryStream();
                    blobStream.CopyTo(ms);
                    ms.Position = 0;
                    DialogService.Close(ms);
                    // The logged file name has the form TimeSheets_{start}_{end}.xlsx, both dates
                    // formatted dd.MM.yyyy, followed by the client IP, region, city, customer name
                    // and user name.
                    await JSRuntime.InvokeVoidAsync("aiLog.logAdminEvent", "Выгрузили в Excel ТШ", $"TimeSheets_{args.StartDate.ToString("dd.MM.yyyy")}_{args.EndDate.ToString("dd.MM.yyyy")}.xlsx", interceptor.IpPublicClient.ToString(), customer.Name, interceptor.StateProvinceName, interceptor.City, Context.Identity.Name);
                    NotificationsService.SetAlert("alert-success", "Тшейки выгружены!", "Сохраните excel файл");
                }
            }
            catch (HttpRequestException e)
            {
                NotificationsService.SetAlert("alert-warning", "Упс! Что-то пошло не так...", e.Message);
            }

        }

        /// <summary>
        /// With projects selected, subprojects are filtered by an OData "in" list; for IDs 3 and 7
        /// the filter reads "ProjectId in (3, 7)". With none selected, the full sorted list is
        /// reloaded.
        /// </summary>
        public async Task OnChangeProject(dynamic args)
        {
            if (Model?.ProjectIds.Count() > 0)
            {
                var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
                SubProjects = await httpClient.GetFromJsonAsync<ODataServiceResult<SubProjectModel>>(
                    $"SubProjectsOdata?$filter=ProjectId in ({string.Join(", ", Model.ProjectIds)})&$orderby=Name asc",
                    Context.SerializationOptions)
                    .ContinueWith(response => response.Result.Items);
            }
            else
            {
                var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
                SubProjects = await httpClient.GetFromJsonAsync<ODataServiceResult<SubProjectModel>>(
                    $"SubProjectsOdata?$orderby=Name asc",
                    Context.SerializationOptions)
                    .ContinueWith(response => response.Result.Items);
            }

            // Requests a re-render, since the list was replaced after an await inside an event
            // handler.
            StateHasChanged();
        }

        /// <summary>
        /// Same pattern one level down: activities are limited to the selected subproject IDs, or
        /// all activities are reloaded when none are selected.
        /// </summary>
        public async Task OnChangeSubProject(dynamic args)
        {
            if (Model?.SubProjectIds.Count() > 0)
            {
                var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
                Activities = await httpClient.GetFromJsonAsync<ODataServiceResult<ActivityModel>>(
                    $"ActivitiesOdata?$filter=SubProjectId in ({string.Join(", ", Model.SubProjectIds)})&$orderby=Name asc",
                    Context.SerializationOptions)
                    .ContinueWith(response => response.Result.Items);
            }
            else
            {
                var httpClient = Context.CreateCompanyODataClient("TimeSheets/excel");
                Activities = await httpClient.GetFromJsonAsync<ODataServiceResult<ActivityModel>>(
                $"ActivitiesOdata?$orderby=Name asc",
                Context.SerializationOptions)
                .ContinueWith(response => response.Result.Items);
            }

            StateHasChanged();
        }

        /// <summary>
        /// Keeps the user picker's selection and copies the same list into the query's PinCode,
        /// replacing any pin code set during initialization.
        /// </summary>
        public void SelectedUsersChanged(List<string> users)
        {
            SelectedUsers = users;
            Model.PinCode = users;
        }
    }
}
