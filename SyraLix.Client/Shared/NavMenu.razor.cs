/*
 * Renders the main navigation as a Radzen panel menu. It shows three plain links, then project,
 * cash-flow and administration groups, each wrapped in an AuthorizeView keyed to a policy name,
 * and finally a references group. BuildRenderTree opens the panel menu and hands BuildMenuItems to
 * it as child content. BuildMenuItems in turn passes BuildProjectsMenu, BuildCashFlowMenu and
 * BuildAdministrationMenu to the authorization views. The cash-flow group also depends on
 * FeatureCashFlowEnabled, a flag this class does not declare; when that flag is false, the group
 * is left out of the tree entirely.
 */
using SyraLix.Services.Shared.Users;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Radzen.Blazor;

namespace SyraLix.Client.Shared;

/// <summary>
/// Компонент "Главное меню" (клиент)
/// </summary>
public class NavMenu : NavMenuBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenPanelMenu>(0);
        // Prefix is the NavLinkMatch mode in which a link counts as active when the current
        // address starts with its target rather than equalling it.
        builder.AddComponentParameter(1, "Match", NavLinkMatch.Prefix);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildMenuItems);
        builder.CloseComponent();
    }

    void BuildMenuItems(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenPanelMenuItem>(3);
        builder.AddComponentParameter(4, "Text", "Главная");
        builder.AddComponentParameter(5, "Icon", "home");
        // The root item uses an absolute path, while the others use relative ones such as ts,
        // which resolve against the app's base address.
        builder.AddComponentParameter(6, "Path", "/");
        builder.CloseComponent();
        builder.AddMarkupContent(7, "\r\n    ");
        builder.OpenComponent<RadzenPanelMenuItem>(8);
        builder.AddComponentParameter(9, "Text", "ТШ");
        builder.AddComponentParameter(10, "Icon", "timer");
        builder.AddComponentParameter(11, "Path", "ts");
        builder.CloseComponent();
        builder.AddMarkupContent(12, "\r\n    ");
        builder.OpenComponent<RadzenPanelMenuItem>(13);
        builder.AddComponentParameter(14, "Text", "Уведомления");
        builder.AddComponentParameter(15, "Icon", "notifications");
        builder.AddComponentParameter(16, "Path", "noticeslist");
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\r\n    ");

        builder.OpenComponent<AuthorizeView>(18);
        // AuthorizeView renders ChildContent only when the current user satisfies the policy with
        // this name; otherwise the whole group is absent from the menu. The lambda ignores the
        // authentication state and returns the method group, which converts to a RenderFragment.
        builder.AddComponentParameter(19, "Policy", "CanViewProjects");
        builder.AddAttribute(20, "ChildContent", (RenderFragment<AuthenticationState>)(context => BuildProjectsMenu));
        builder.CloseComponent();

        // Sequence numbers inside and after this block are fixed per source position, not counted
        // at run time, so the diff can match the administration view at 65 whether or not the
        // cash-flow view at 44 was emitted.
        if (FeatureCashFlowEnabled)
        {
            builder.OpenComponent<AuthorizeView>(44);
            builder.AddComponentParameter(45, "Policy", "CanViewCashFlow");
            builder.AddAttribute(46, "ChildContent", (RenderFragment<AuthenticationState>)(context => BuildCashFlowMenu));
            builder.CloseComponent();
        }

        builder.OpenComponent<AuthorizeView>(65);
        builder.AddComponentParameter(66, "Policy", "CanViewUsers");
        builder.AddAttribute(67, "ChildContent", (RenderFragment<AuthenticationState>)(context => BuildAdministrationMenu));
        builder.CloseComponent();
        builder.AddMarkupContent(76, "\r\n\r\n    ");

        builder.OpenComponent<RadzenPanelMenuItem>(77);
        builder.AddComponentParameter(78, "Text", "Справочники");
        builder.AddComponentParameter(79, "Icon", "line_style");
        // This group has no Path of its own; navigation happens through its child item.
        builder.AddAttribute(80, "ChildContent", (RenderFragment)(references =>
        {
            references.OpenComponent<RadzenPanelMenuItem>(81);
            references.AddComponentParameter(82, "Text", "Производственный календарь");
            references.AddComponentParameter(83, "Path", "businesscalendar");
            references.AddComponentParameter(84, "Icon", "line_style");
            references.CloseComponent();
        }));
        builder.CloseComponent();
    }

    void BuildProjectsMenu(RenderTreeBuilder builder)
    {
        // Numbering carries on from BuildMenuItems, but each RenderFragment fills its own frame
        // list. Numbers therefore only need to stay constant per call site and rise within one
        // fragment.
        builder.OpenComponent<RadzenPanelMenuItem>(21);
        builder.AddComponentParameter(22, "Text", "Проекты");
        builder.AddComponentParameter(23, "Icon", "launch");
        builder.AddAttribute(24, "ChildContent", (RenderFragment)(items =>
        {
            items.OpenComponent<RadzenPanelMenuItem>(25);
            items.AddComponentParameter(26, "Text", "Проекты");
            items.AddComponentParameter(27, "Path", "projectslist");
            items.AddComponentParameter(28, "Icon", "launch");
            items.CloseComponent();
            items.AddMarkupContent(29, "\r\n            ");
            items.OpenComponent<RadzenPanelMenuItem>(30);
            items.AddComponentParameter(31, "Text", "Этапы проекта");
            items.AddComponentParameter(32, "Path", "subprojectslist");
            items.AddComponentParameter(33, "Icon", "lightbulb_outline");
            items.CloseComponent();
            items.AddMarkupContent(34, "\r\n            ");
            items.OpenComponent<RadzenPanelMenuItem>(35);
            items.AddComponentParameter(36, "Text", "Активности");
            items.AddComponentParameter(37, "Path", "activitieslist");
            items.AddComponentParameter(38, "Icon", "list");
            items.CloseComponent();
            items.AddMarkupContent(39, "\r\n            ");
            items.OpenComponent<RadzenPanelMenuItem>(40);
            items.AddComponentParameter(41, "Text", "Ресурсный план");
            items.AddComponentParameter(42, "Path", "resplan");
            items.AddComponentParameter(43, "Icon", "view_timeline");
            items.CloseComponent();
        }));
        builder.CloseComponent();
    }

    void BuildCashFlowMenu(RenderTreeBuilder builder)
    {
        // Shown only when both the feature flag and the CanViewCashFlow policy allow it; the
        // parent item groups, and the children carry the paths.
        builder.OpenComponent<RadzenPanelMenuItem>(47);
        builder.AddComponentParameter(48, "Text", "ДДС");
        builder.AddComponentParameter(49, "Icon", "loop");
        builder.AddAttribute(50, "ChildContent", (RenderFragment)(items =>
        {
            items.OpenComponent<RadzenPanelMenuItem>(51);
            items.AddComponentParameter(52, "Text", "ДДС");
            items.AddComponentParameter(53, "Path", "cashflow");
            items.AddComponentParameter(54, "Icon", "loop");
            items.CloseComponent();
            items.AddMarkupContent(55, "\r\n                ");
            items.OpenComponent<RadzenPanelMenuItem>(56);
            items.AddComponentParameter(57, "Text", "Статьи ДДС");
            items.AddComponentParameter(58, "Path", "cashflowactivities");
            items.AddComponentParameter(59, "Icon", "line_style");
            items.CloseComponent();
            items.AddMarkupContent(60, "\r\n                ");
            items.OpenComponent<RadzenPanelMenuItem>(61);
            items.AddComponentParameter(62, "Text", "Организации");
            items.AddComponentParameter(63, "Path", "organizations");
            items.AddComponentParameter(64, "Icon", "account_box");
            items.CloseComponent();
        }));
        builder.CloseComponent();
    }

    void BuildAdministrationMenu(RenderTreeBuilder builder)
    {
        // Gated by CanViewUsers; it holds a single child item, the users list.
        builder.OpenComponent<RadzenPanelMenuItem>(68);
        builder.AddComponentParameter(69, "Text", "Администрирование");
        builder.AddComponentParameter(70, "Icon", "people");
        builder.AddAttribute(71, "ChildContent", (RenderFragment)(items =>
        {
            items.OpenComponent<RadzenPanelMenuItem>(72);
            items.AddComponentParameter(73, "Text", "Пользователи");
            items.AddComponentParameter(74, "Path", "userslist");
            items.AddComponentParameter(75, "Icon", "people");
            items.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
