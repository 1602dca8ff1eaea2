/*
 * Shows notices in a grid built on BaseListPage, which gets its OData route, field selection,
 * default order, title and controller route from the overrides below. It also lets the user mark
 * one notice as read. Initialization loads the current user id after the base setup. Read sends
 * that id with the notice id, reloads the grid on success, or shows the server's error otherwise.
 */
using SyraLix.Client.Services.Users;
using SyraLix.Client.Shared;
using SyraLix.Services.Shared.Notices;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Notices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FeatureManagement;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.Notices
{
    public class NoticesListBase : BaseListPage<NoticeUserModel>
    {
        [Inject]
        private INoticeService NoticeSrv { set; get; }

        [Inject]
        private IUserWasmService UserService { set; get; }

        protected override string ObjectODataControllerRoute
        {
            get => "NoticesOdata";
        }

        protected override string SelectFieldsExpression
        {
            get => "Id,CreatedAt,NoticeTypeId,Message,IsRead";
        }

        protected override string DefaultOrderbyExpression
        {
            // IsRead sorts ascending, so unread notices (false) come before read ones (true), and
            // each group is newest first. For example, an unread notice from last week lists above
            // a read one from today.
            get => "IsRead, CreatedAt desc";
        }

        protected override string ObjectTitle
        {
            get => "Уведомление";
        }
        protected override string ObjectControllerRoute
        {
            get => "Notices";
        }

        protected string CurrentUserId
        { set; get; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Set only after the base initialization has finished; Read copies it into each
            // command as the recipient.
            CurrentUserId = await UserService.CurrentUserIdAsync();
        }

        protected async Task Read(NoticeUserModel model)
        {
            if(model == null)
                return;

            var cmd = new NoticeReadCommand()
            {
                NoticeIds = new List<long>(){model.Id},
                RecipientId = CurrentUserId
            };

            var resp = await NoticeSrv.ReadAsync(cmd);

            if (resp.IsSuccessStatus)
            {
                // FirstPage(true) forces a reload from page one, so the notice just read moves
                // below the unread ones under the default order.
                await Grid.FirstPage(true);
            }
            else
            {
                NotificationService.SendError(resp.ResultInfo.Title, resp.ResultInfo.Message, 15000);
            }
        }
    }
}
