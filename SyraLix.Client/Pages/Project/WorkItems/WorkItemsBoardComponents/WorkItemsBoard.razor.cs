/*
 * Renders the work-item board for a project. While WorkItems is null it shows only a loading
 * indicator. Otherwise it shows a vertical stack with two filter rows and then a four-column
 * board. Each filter control reads its current value from base-class state and reports changes to
 * the base-class handler it is wired to. The board hands WorkItems and HandleStatusUpdated to a
 * container. Inside the container are four lists, each given one status and the statuses an item
 * in it may move to.
 */
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Shared;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents
{

    /// <summary>
    /// When reached as a routed page this is wrapped in ProjectLayout. The class adds only markup;
    /// every field and handler it uses comes from WorkItemsBoardBase.
    /// </summary>
    [Layout(typeof(ProjectLayout))]
    public class WorkItemsBoard : WorkItemsBoardBase
    {
        /// <summary>
        /// The whole tree is rebuilt on each render. The integer passed with each call is a
        /// sequence number that Blazor uses to match frames between renders. Each one must stay a
        /// unique constant, or diffing mismatches frames and child components can lose their state.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Null, not empty, is the loading signal. An empty list still renders the filters and
            // four empty columns. The filter components exist only in the else branch, so they are
            // created fresh once WorkItems first becomes non-null.
            if (this.WorkItems == null)
            {
                __builder.OpenComponent<global::SyraLix.Client.Shared.Loading>(0);
                __builder.CloseComponent();
            }
            else
            {
                // The stack puts 0.5rem between the filter rows and the board.
                __builder.OpenComponent<global::Radzen.Blazor.RadzenStack>(1);
                __builder.AddComponentParameter(2, "Gap", "0.5rem");
                __builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    // Radzen spacing classes give the row no padding on small screens and a small
                    // padding from the large breakpoint up.
                    __builder2.OpenComponent<global::Radzen.Blazor.RadzenRow>(4);
                    __builder2.AddComponentParameter(5, "Class", "rz-p-0 rz-p-lg-1");
                    __builder2.AddComponentParameter(6, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(global::Radzen.AlignItems.Center));
                    __builder2.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                    {
                        // Radzen columns use a 12-unit grid. Size 12 with SizeMD 6 makes each
                        // column full width on small screens, with two side by side from the
                        // medium breakpoint.
                        __builder3.OpenComponent<global::Radzen.Blazor.RadzenColumn>(8);
                        __builder3.AddComponentParameter(9, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(12));
                        __builder3.AddComponentParameter(10, "SizeMD", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(6));
                        __builder3.AddAttribute(11, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                        {
                            __builder4.OpenComponent<global::Radzen.Blazor.RadzenCheckBox<bool>>(12);
                            // The box only reads ShowMyTasks. This markup never assigns the field,
                            // so the value shown on later renders depends on ShowMyTasksChanged
                            // setting it.
                            __builder4.AddComponentParameter(13, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ShowMyTasks));
                            __builder4.AddComponentParameter(14, "Change", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<bool>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async args =>
                            {
                                await ShowMyTasksChanged(args);
                            })));
                            // The label below finds its checkbox by this name, so the two strings
                            // must be changed together.
                            __builder4.AddComponentParameter(15, "Name", "chbMyTasks");
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(16, "\r\n                ");
                            __builder4.OpenComponent<global::Radzen.Blazor.RadzenLabel>(17);
                            // The visible text means "Only my tasks".
                            __builder4.AddComponentParameter(18, "Text", "Только мои задачи");
                            __builder4.AddComponentParameter(19, "Component", "chbMyTasks");
                            __builder4.AddComponentParameter(20, "Style", "margin-left: 8px; vertical-align: middle;");
                            __builder4.CloseComponent();
                        }));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(21, "\r\n            ");
                        __builder3.OpenComponent<global::Radzen.Blazor.RadzenColumn>(22);
                        __builder3.AddComponentParameter(23, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(12));
                        __builder3.AddComponentParameter(24, "SizeMD", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(6));
                        __builder3.AddAttribute(25, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                        {
                            // This is a multi-select dropdown over WorkItemTypes, typed
                            // IEnumerable<int>, so the selection is a set of integer keys. It is
                            // two-way bound: the value-changed lambda writes SelectedWorkItemTypes
                            // and the expression lambda points at the same member. The separate
                            // change callback also runs OnWorkItemTypeChanged.
                            global::__Blazor.SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoard.TypeInference.CreateRadzenDropDown_0<global::System.Collections.Generic.IEnumerable<int>>(__builder4, 26, 27, 
WorkItemTypes
                            , 28, "Value", 29, "Key", 30, "Тип элемента", 31, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>(this, async args =>
                                {
                                    // The argument arrives typed as object, so
                                    // OnWorkItemTypeChanged has to cast it to read the selected
                                    // keys.
                                    await OnWorkItemTypeChanged(args);
                                }
                            ), 32, true, 33, true, 34, "width: 100%;", 35, 
SelectedWorkItemTypes
                            , 36, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Collections.Generic.IEnumerable<int>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
SelectedWorkItemTypes = __value
                            , 
                                     SelectedWorkItemTypes
                            ))
                            , 37, () => 
SelectedWorkItemTypes
                            );
                        }));
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(38, "\r\n        ");
                    __builder2.OpenComponent<global::Radzen.Blazor.RadzenRow>(39);
                    __builder2.AddComponentParameter(40, "Class", "rz-p-0 rz-p-lg-1");
                    __builder2.AddComponentParameter(41, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(global::Radzen.AlignItems.Center));
                    __builder2.AddAttribute(42, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                    {
                        __builder3.OpenComponent<global::Radzen.Blazor.RadzenColumn>(43);
                        __builder3.AddComponentParameter(44, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(12));
                        __builder3.AddComponentParameter(45, "SizeMD", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(6));
                        __builder3.AddAttribute(46, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                        {
                            // This is the project-stage picker, loaded through the
                            // "SubProjectsOdata" route. Its selected id is a nullable long and is
                            // passed one way from SelectedSprintId. A user's pick only reaches
                            // that member through OnSubProjectChange.
                            __builder4.OpenComponent<global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid>(47);
                            __builder4.AddComponentParameter(48, "EntityName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Этап проекта"));
                            __builder4.AddComponentParameter(49, "ObjectODataServiceRoute", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("SubProjectsOdata"));
                            __builder4.AddComponentParameter(50, "SelectedObjectIdChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<long?>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<long?>(this, async args =>
                            {
                                await OnSubProjectChange(args);
                            })));
                            __builder4.AddComponentParameter(51, "SelectedObjectId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<long?>(
SelectedSprintId
                            ));
                            // Once the grid has loaded its DictionaryItemModel rows, it passes
                            // them to SubProjectsLoaded. The initial query is narrowed by
                            // SubProjectsDefaultFilter, which is read again on every render.
                            __builder4.AddComponentParameter(52, "DataLoaded", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Collections.Generic.IEnumerable<SyraLix.Shared.Models.DictionaryItemModel>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Collections.Generic.IEnumerable<SyraLix.Shared.Models.DictionaryItemModel>>(this, SubProjectsLoaded)));
                            __builder4.AddComponentParameter(53, "DefaultFilter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SubProjectsDefaultFilter));
                            // The reference is filled in only after this component has been
                            // created during rendering. SubProjectsGrid therefore stays null while
                            // WorkItems is null and during the first render pass, and any
                            // base-class code using it must tolerate that.
                            __builder4.AddComponentReferenceCapture(54, (__value) => {
SubProjectsGrid = (global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid)__value;
                            }
                            );
                            __builder4.CloseComponent();
                        }));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(55, "            \r\n            ");
                        __builder3.OpenComponent<global::Radzen.Blazor.RadzenColumn>(56);
                        __builder3.AddComponentParameter(57, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(12));
                        __builder3.AddComponentParameter(58, "SizeMD", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(6));
                        __builder3.AddAttribute(59, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                        {
                            // This is the user picker, loaded through the "UsersOdata" route, with
                            // string ids. Like the stage picker, it shows SelectedUserId one way
                            // and hands changes to OnUserChange.
                            __builder4.OpenComponent<global::SyraLix.Client.Pages.Components.UserDropDownDataGrid>(60);
                            __builder4.AddComponentParameter(61, "EntityName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Пользователь"));
                            __builder4.AddComponentParameter(62, "ObjectODataServiceRoute", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("UsersOdata"));
                            __builder4.AddComponentParameter(63, "SelectedObjectIdChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, async args =>
                            {
                                await OnUserChange(args);
                            })));
                            __builder4.AddComponentParameter(64, "SelectedObjectId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SelectedUserId));
                            __builder4.CloseComponent();
                        }));
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(65, "\r\n\r\n        ");
                    // The container gets the same WorkItems list reference, not a copy, plus
                    // HandleStatusUpdated as its status-change callback. The four lists below are
                    // its ChildContent, so they render inside whatever the container wraps around
                    // them.
                    __builder2.OpenComponent<global::SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardContainer>(66);
                    __builder2.AddComponentParameter(67, "WorkItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<SyraLix.Shared.Models.WorkItems.WorkItemForBoardModel>>(this.WorkItems));
                    __builder2.AddComponentParameter(68, "OnStatusUpdated", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<SyraLix.Shared.Models.WorkItems.WorkItemForBoardModel>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SyraLix.Shared.Models.WorkItems.WorkItemForBoardModel>(this, HandleStatusUpdated)));
                    __builder2.AddAttribute(69, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                    {
                        // Each list takes its own status and the statuses its items may move to:
                        // New to InProcess; InProcess to New, InValidation or Closed; InValidation
                        // to InProcess; Closed to InValidation. For example, an item in New needs
                        // two moves to reach InValidation, first to InProcess and then on.
                        // Changing a transition means editing the matching array.
                        __builder3.OpenComponent<global::SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardList>(70);
                        __builder3.AddComponentParameter(71, "ListStatus", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus>(SyraLix.Shared.Models.WorkItems.WorkItemStatus.New));
                        __builder3.AddComponentParameter(72, "AllowedStatuses", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus[]>(new[] { SyraLix.Shared.Models.WorkItems.WorkItemStatus.InProcess }));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(73, "\r\n            ");
                        __builder3.OpenComponent<global::SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardList>(74);
                        __builder3.AddComponentParameter(75, "ListStatus", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus>(SyraLix.Shared.Models.WorkItems.WorkItemStatus.InProcess));
                        __builder3.AddComponentParameter(76, "AllowedStatuses", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus[]>(new[] { SyraLix.Shared.Models.WorkItems.WorkItemStatus.New, SyraLix.Shared.Models.WorkItems.WorkItemStatus.InValidation, SyraLix.Shared.Models.WorkItems.WorkItemStatus.Closed }));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(77, "\r\n            ");
                        __builder3.OpenComponent<global::SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardList>(78);
                        __builder3.AddComponentParameter(79, "ListStatus", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus>(SyraLix.Shared.Models.WorkItems.WorkItemStatus.InValidation));
                        __builder3.AddComponentParameter(80, "AllowedStatuses", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus[]>(new[] { SyraLix.Shared.Models.WorkItems.WorkItemStatus.InProcess }));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(81, "\r\n            ");
                        __builder3.OpenComponent<global::SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardList>(82);
                        __builder3.AddComponentParameter(83, "ListStatus", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus>(SyraLix.Shared.Models.WorkItems.WorkItemStatus.Closed));
                        __builder3.AddComponentParameter(84, "AllowedStatuses", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.WorkItems.WorkItemStatus[]>(new[] { SyraLix.Shared.Models.WorkItems.WorkItemStatus.InValidation }));
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }
    }
}
