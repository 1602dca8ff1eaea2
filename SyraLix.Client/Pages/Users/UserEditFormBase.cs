/*
 * Backs the edit-user form for the user whose Id arrives as a parameter. Initialization loads that
 * user and splits its comma-separated Roles string into SelectedRoles. It then loads the role
 * list, hiding the finance-manager role unless the CashFlow feature flag is on. Submit builds a
 * UserEditModel from the bound fields and SelectedRoles, sends it through the user service and
 * reports the outcome. A successful submit and Cancel both return to /userslist.
 */
using SyraLix.Shared;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.Users;
using SyraLix.Services.Shared.Roles;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;
using Microsoft.AspNetCore.Components;
using Microsoft.FeatureManagement;

namespace SyraLix.Client.Pages.Users
{
    public class UserEditFormBase : ComponentBase
    {
        [Inject]
        private IRoleService _roleService { get; set; }
        [Inject]
        private IUserWasmService _userService { get; set; }
        [Inject]
        private IUINotificationService _notificationService { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Inject]
        private IFeatureManager FeatureManager { get; set; }

        [Parameter]
        public string Id { get; set; }

        protected UserModel UserModel { get; set; }

        protected IEnumerable<RoleModel> AllRoles { get; set; }

        protected IEnumerable<string> SelectedRoles { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var userResponse = await _userService.GetForEditAsync(Id);

            if (userResponse.IsSuccessStatus)
            {
                UserModel = userResponse.EntityResult;

                // A null Roles becomes an empty list, and RemoveEmptyEntries drops blanks, e.g.
                // "Admin,,User" gives [Admin, User].
                SelectedRoles = (UserModel.Roles ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            else
            {
                // On failure UserModel and SelectedRoles stay null, but the role list below is
                // still loaded.
                _notificationService.SendError(userResponse.ResultInfo.Title, userResponse.ResultInfo.Message, 15000);
            }

            await base.OnInitializedAsync();

            var rolesResponse = await _roleService.GetItemsShortAsync();

            var cashFlowEnabled = await FeatureManager.IsEnabledAsync(nameof(FeatureFlags.CashFlow));

            // This is the same flag check as on the add form; a null EntityResult leaves AllRoles
            // null.
            AllRoles = cashFlowEnabled ? rolesResponse.EntityResult?.Data
                : rolesResponse.EntityResult?.Data.Where(role => role.Name != UserConstants.RoleNameFinanceManager);
        }

        protected async Task Submit(UserModel model)
        {
            if (model == null)
                return;

            // Unlike the add form, no UserName or Password is copied; only the Id, the personal
            // fields and the selected roles are sent.
            UserEditModel userEditModel = new UserEditModel()
            {
                Id = model.Id,
                LastName = model.LastName,
                FirstName = model.FirstName,
                MidName = model.MidName,
                DateOfBirth = model.DateOfBirth,
                Position = model.Position,
                Roles = SelectedRoles.ToList()
            };

            var response = await _userService.UpdateAsync(userEditModel);

            if (response.IsSuccessStatus)
            {
                _notificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);

                // Navigate
                NavigationManager.NavigateTo("/userslist", false, false);
            }
            else
            {
                _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }
        }

        protected void Cancel()
        {
            // Navigate
            NavigationManager.NavigateTo("/userslist", false, false);
        }
    }
}
