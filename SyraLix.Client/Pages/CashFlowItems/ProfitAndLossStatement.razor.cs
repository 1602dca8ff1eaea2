/*
 * Builds a month-by-month income and expense report page. Three filters sit at the top: a
 * grouping-kind radio list with values 0 to 2, a first-month picker, and an organization
 * multi-select. Their values and change handlers come from ProfitAndLossStatementBase. Below them
 * are a header band of month columns and three summary bands for balance, total income and total
 * expense. Each band pairs a whole-period figure with one cell per entry in Months. Two
 * ProfitAndLossStatementLines sections, one for income and one for expense, receive the same
 * organizations, period, months and grouping kind, so both follow the filters together.
 */
namespace SyraLix.Client.Pages.CashFlowItems;

/// <summary>
/// Holds markup only. Every value, flag and handler used below lives in ProfitAndLossStatementBase,
/// so renaming a member there means updating its references here.
/// </summary>
public class ProfitAndLossStatement : ProfitAndLossStatementBase
{
    /// <summary>
    /// Blazor's renderer diffs frames by the integer passed first to each builder call. Each
    /// literal must stay unique within this method and keep its position, or the renderer
    /// mismatches old and new frames. New markup therefore needs fresh numbers rather than reused
    /// ones.
    /// </summary>
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "rz-p-2 rz-text-align-center");
        // Outlined form field whose caption "Вид" frames the grouping-kind radio list.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenFormField>(2);
        __builder.AddComponentParameter(3, "Text", "Вид");
        __builder.AddComponentParameter(4, "Variant", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Variant>(global::Radzen.Variant.Outlined));
        __builder.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenRadioButtonList<int>>(6);
            // The value is passed one way only. The list reports picks solely through
            // OnGroupKindChanged, and on the next render it shows whatever GroupKindValue holds at
            // that point.
            __builder2.AddComponentParameter(7, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(GroupKindValue));
            // Each pick sends the chosen integer to OnGroupKindChanged. For example, clicking
            // "Проект" passes 1.
            __builder2.AddComponentParameter(8, "Change", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, OnGroupKindChanged)));
            __builder2.AddComponentParameter(9, "class", "rz-m-4 rz-mt-4");
            __builder2.AddAttribute(10, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // The three options carry values 0 ("Статья"), 1 ("Проект") and 2 ("ДДС"). These
                // are the integers GroupKindValue holds and forwards as GroupKindId to both lines
                // sections further down.
                __Blazor.SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatement.TypeInference.CreateRadzenRadioButtonListItem_0<System.Int32>(__builder3, 11, 12, "Статья", 13, 0);
                // Whitespace markup between the radio items; it has no effect on the selected
                // value.
                __builder3.AddMarkupContent(14, "\r\n                ");
                __Blazor.SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatement.TypeInference.CreateRadzenRadioButtonListItem_1<System.Int32>(__builder3, 15, 16, "Проект", 17, 1);
                __builder3.AddMarkupContent(18, "\r\n                ");
                __Blazor.SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatement.TypeInference.CreateRadzenRadioButtonListItem_2<System.Int32>(__builder3, 19, 20, "ДДС", 21, 2);
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(22, "\r\n\r\n");
        // Second filter block, centred like the first, holding the label and the first-month
        // picker.
        __builder.OpenElement(23, "div");
        __builder.AddAttribute(24, "class", "rz-p-2 rz-text-align-center");
        __builder.OpenComponent<global::Radzen.Blazor.RadzenLabel>(25);
        __builder.AddComponentParameter(26, "Text", "Первый месяц");
        // The Component value "DatePickerYearMonth" equals the name given to the date picker
        // below, which ties this label to that picker.
        __builder.AddComponentParameter(27, "Component", "DatePickerYearMonth");
        __builder.AddComponentParameter(28, "Style", "margin-right: 8px; vertical-align: middle;");
        __builder.CloseComponent();
        __builder.AddMarkupContent(29, "\r\n    ");
        // The "MMMM yyyy" format shows a month name and year, so the picker reads as a month
        // choice. Period is assigned through the two-way binding callback, and separately
        // PeriodChanged receives the chosen DateTime. The lambda () => Period supplies the value
        // expression the binding needs. Because the same Period is later passed to both lines
        // sections, any change re-renders them with the new start.
        __Blazor.SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatement.TypeInference.CreateRadzenDatePicker_3<System.DateTime>(__builder, 30, 31, false, 32, "MMMM yyyy", 33, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.DateTime>(this, PeriodChanged), 34, "DatePickerYearMonth", 35, Period, 36, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.DateTime>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Period = __value, Period)), 37, () => Period);
        __builder.CloseElement();
        __builder.AddMarkupContent(38, "\r\n\r\n");
        // Container/row/column wrapper that centres the organization selector and uses half the
        // width on large screens.
        __builder.OpenElement(39, "div");
        __builder.AddAttribute(40, "class", "container");
        __builder.OpenElement(41, "div");
        __builder.AddAttribute(42, "class", "row");
        __builder.OpenElement(43, "div");
        __builder.AddAttribute(44, "class", "col-sm-12 col-lg-6 offset-lg-3 my-3");
        // Multi-select of organizations loaded from the "OrganizationsOdata" route. The current
        // selection is shown from SelectedOrganizations.
        __builder.OpenComponent<global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGridMultiple>(45);
        __builder.AddComponentParameter(46, "EntityName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Организация"));
        __builder.AddComponentParameter(47, "ObjectODataServiceRoute", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("OrganizationsOdata"));
        __builder.AddComponentParameter(48, "Values", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<System.Int64>>(SelectedOrganizations));
        // OnChangeOrganization receives the whole List<long> of selected ids on every change, not
        // one id at a time.
        __builder.AddComponentParameter(49, "SelectedObjectIdChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<System.Int64>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<System.Int64>>(this, OnChangeOrganization)));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        // The loading indicator is only added while IsLoading is true. The bands below render in
        // either case, so they show whatever figures the Get* calls return during loading.
        if (IsLoading)
        {
            __builder.OpenComponent<global::SyraLix.Client.Shared.Loading>(50);
            __builder.CloseComponent();
        }
        // Header band. Every band below uses the same split: a Size 2 label column plus a Size 10
        // month column, which fills the 12-unit grid row.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenRow>(51);
        __builder.AddComponentParameter(52, "class", "rz-text-align-center rz-border-info-light");
        __builder.AddComponentParameter(53, "Gap", "1rem");
        __builder.AddAttribute(54, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(55);
            __builder2.AddComponentParameter(56, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(2));
            __builder2.AddComponentParameter(57, "class", "rz-background-color-info-lighter rz-color-on-info-lighter rz-p-5");
            __builder2.AddAttribute(58, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(59);
                __builder3.AddComponentParameter(60, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(61, "Gap", "1rem");
                __builder3.AddAttribute(62, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(63);
                    __builder4.AddComponentParameter(64, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(65, "class", "rz-p-2");
                    __builder4.AddAttribute(66, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // The "Статья" and "Итог" headings sit over the two Size 6 halves that, in
                        // the later bands, hold each band's caption and its whole-period figure.
                        __builder5.AddMarkupContent(67, "\r\n                Статья\r\n            ");
                    }
                    ));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(68, "\r\n            ");
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(69);
                    __builder4.AddComponentParameter(70, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(71, "class", "rz-p-2");
                    __builder4.AddAttribute(72, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(73, "\r\n                Итог\r\n            ");
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(74, "\r\n    ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(75);
            __builder2.AddComponentParameter(76, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(10));
            __builder2.AddComponentParameter(77, "class", "rz-background-color-info-lighter rz-color-on-info-lighter rz-p-5");
            __builder2.AddAttribute(78, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(79);
                __builder3.AddComponentParameter(80, "class", "rz-text-align-center rz-border-info-light");
                __builder3.AddComponentParameter(81, "Gap", "1rem");
                __builder3.AddAttribute(82, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    // Emits one Size 1 column per Months entry. Every band iterates Months the
                    // same way, which keeps each month's cells aligned under its heading.
                    foreach (var monthCounter in Months)
                    {
                        // Inside the loop the same sequence number is reused each iteration.
                        // Without keys, Blazor matches these columns by position, so reordering
                        // Months re-renders cell contents rather than moving them.
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(83);
                        __builder4.AddComponentParameter(84, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(1));
                        __builder4.AddComponentParameter(85, "class", "rz-p-5");
                        __builder4.AddAttribute(86, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            // The heading is monthName followed by yearOfMonth in parentheses,
                            // taken straight from the tuple. This lets two months with the same
                            // name in different years stay distinct.
                            __builder5.AddContent(87, monthCounter.monthName);
                            __builder5.AddContent(88, " (");
                            __builder5.AddContent(89, monthCounter.yearOfMonth);
                            __builder5.AddMarkupContent(90, ")\r\n                ");
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(91, "\r\n");
        // Balance band: the caption "Остаток:", the whole-period balance, and one balance per
        // month.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenRow>(92);
        __builder.AddComponentParameter(93, "class", "rz-text-align-center rz-border-info-light");
        __builder.AddComponentParameter(94, "Gap", "1rem");
        __builder.AddAttribute(95, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(96);
            __builder2.AddComponentParameter(97, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(2));
            __builder2.AddComponentParameter(98, "class", "rz-p-2");
            __builder2.AddAttribute(99, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(100);
                __builder3.AddComponentParameter(101, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(102, "Gap", "1rem");
                __builder3.AddAttribute(103, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(104);
                    __builder4.AddComponentParameter(105, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(106, "class", "rz-p-2");
                    __builder4.AddAttribute(107, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(108, "<b>Остаток:</b>");
                    }
                    ));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(109, "\r\n            ");
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(110);
                    __builder4.AddComponentParameter(111, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(112, "class", "rz-p-2");
                    __builder4.AddAttribute(113, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // GetTotalBalance is called once and kept in a local, so the sign test and
                        // the displayed number use the same value within this render.
                        var totalBalance = GetTotalBalance();
                        // A value of zero or more is drawn bold in dark green, anything negative
                        // in red. For example, 0 shows green and -150 shows red.
                        if (totalBalance >= 0)
                        {
                            // The green and red branches use different sequence numbers, so a sign
                            // change replaces the span instead of patching its style in place.
                            __builder5.OpenElement(114, "span");
                            __builder5.AddAttribute(115, "style", "color:#006500;");
                            __builder5.OpenElement(116, "b");
                            __builder5.AddContent(117, totalBalance);
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }
                        else
                        {
                            __builder5.OpenElement(118, "span");
                            __builder5.AddAttribute(119, "style", "color:#ff0000;");
                            __builder5.OpenElement(120, "b");
                            __builder5.AddContent(121, totalBalance);
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(122, "\r\n    ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(123);
            __builder2.AddComponentParameter(124, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(10));
            __builder2.AddComponentParameter(125, "class", "rz-p-2");
            __builder2.AddAttribute(126, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(127);
                __builder3.AddComponentParameter(128, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(129, "Gap", "1rem");
                __builder3.AddAttribute(130, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    foreach (var monthCounter in Months)
                    {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(131);
                        __builder4.AddComponentParameter(132, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(1));
                        __builder4.AddComponentParameter(133, "class", "rz-p-2");
                        __builder4.AddAttribute(134, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            // GetBalance takes the year first and the month number second, in that
                            // order, for each Months entry. Its result gets the same green-or-red
                            // rule as the total.
                            var currentBalance = GetBalance(monthCounter.yearOfMonth, monthCounter.monthInt);
                            // Same threshold as the total: zero is treated as non-negative and
                            // shown green.
                            if (currentBalance >= 0)
                            {
                                __builder5.OpenElement(135, "span");
                                __builder5.AddAttribute(136, "style", "color:#006500;");
                                __builder5.OpenElement(137, "b");
                                __builder5.AddContent(138, currentBalance);
                                __builder5.CloseElement();
                                __builder5.CloseElement();
                            }
                            else
                            {
                                __builder5.OpenElement(139, "span");
                                __builder5.AddAttribute(140, "style", "color:#ff0000;");
                                __builder5.OpenElement(141, "b");
                                __builder5.AddContent(142, currentBalance);
                                __builder5.CloseElement();
                                __builder5.CloseElement();
                            }
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(143, "\r\n");
        // Income band: the caption "Доход ВСЕГО:", the total from GetTotalIncome, and a per-month
        // figure. Unlike the balance band, these values are bold but not coloured by sign.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenRow>(144);
        __builder.AddComponentParameter(145, "class", "rz-text-align-center rz-border-info-light");
        __builder.AddComponentParameter(146, "Gap", "1rem");
        __builder.AddAttribute(147, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(148);
            __builder2.AddComponentParameter(149, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(2));
            __builder2.AddComponentParameter(150, "class", "rz-p-2");
            __builder2.AddAttribute(151, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(152);
                __builder3.AddComponentParameter(153, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(154, "Gap", "1rem");
                __builder3.AddAttribute(155, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(156);
                    __builder4.AddComponentParameter(157, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(158, "class", "rz-p-2");
                    __builder4.AddAttribute(159, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(160, "<b>Доход ВСЕГО:</b>");
                    }
                    ));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(161, "\r\n            ");
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(162);
                    __builder4.AddComponentParameter(163, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(164, "class", "rz-p-2");
                    __builder4.AddAttribute(165, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenElement(166, "b");
                        __builder5.AddContent(167, GetTotalIncome());
                        __builder5.CloseElement();
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(168, "\r\n    ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(169);
            __builder2.AddComponentParameter(170, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(10));
            __builder2.AddComponentParameter(171, "class", "rz-p-2");
            __builder2.AddAttribute(172, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(173);
                __builder3.AddComponentParameter(174, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(175, "Gap", "1rem");
                __builder3.AddAttribute(176, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    foreach (var monthCounter in Months)
                    {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(177);
                        __builder4.AddComponentParameter(178, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(1));
                        __builder4.AddComponentParameter(179, "class", "rz-p-2");
                        __builder4.AddAttribute(180, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(181, "b");
                            // GetIncome is called with year then month for each Months entry. It
                            // is evaluated on every render of this cell, with no caching here.
                            __builder5.AddContent(182, GetIncome(monthCounter.yearOfMonth, monthCounter.monthInt));
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(183, "\r\n\r\n");
        // Income detail section. IsIncome true picks the income side, and it receives the current
        // filters as parameters on every render of this page.
        __builder.OpenComponent<global::SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatementLines>(184);
        __builder.AddComponentParameter(185, "IsIncome", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
        // SelectedOrganizations is handed over as IEnumerable<long>, so the section sees the same
        // list object the selector reports into.
        __builder.AddComponentParameter(186, "Organizations", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Int64>>(SelectedOrganizations));
        __builder.AddComponentParameter(187, "Period", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.DateTime>(Period));
        // Months is passed as a sequence of (monthName, monthInt, yearOfMonth) tuples. This keeps
        // the section's columns in the same order as the bands above.
        __builder.AddComponentParameter(188, "Months", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<(System.String monthName, System.Int32 monthInt, System.Int32 yearOfMonth)>>(Months));
        // The grouping kind (0, 1 or 2 from the radio list) reaches the section as GroupKindId.
        __builder.AddComponentParameter(189, "GroupKindId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(GroupKindValue));
        __builder.CloseComponent();
        __builder.AddMarkupContent(190, "\r\n\r\n");
        // A full-width row with an empty Size 12 column and no child content. It only adds spacing
        // and a border between the income lines and the expense band.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenRow>(191);
        __builder.AddComponentParameter(192, "class", "rz-text-align-center rz-border-info-light");
        __builder.AddComponentParameter(193, "Gap", "1rem");
        __builder.AddAttribute(194, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(195);
            __builder2.AddComponentParameter(196, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(12));
            __builder2.AddComponentParameter(197, "class", "rz-p-2");
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(198, "\r\n");
        // Expense band, built the same way as the income band, with the caption "Расход ВСЕГО:".
        __builder.OpenComponent<global::Radzen.Blazor.RadzenRow>(199);
        __builder.AddComponentParameter(200, "class", "rz-text-align-center rz-border-info-light");
        __builder.AddComponentParameter(201, "Gap", "1rem");
        __builder.AddAttribute(202, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(203);
            __builder2.AddComponentParameter(204, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(2));
            __builder2.AddComponentParameter(205, "class", "rz-p-2");
            __builder2.AddAttribute(206, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(207);
                __builder3.AddComponentParameter(208, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(209, "Gap", "1rem");
                __builder3.AddAttribute(210, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(211);
                    __builder4.AddComponentParameter(212, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(213, "class", "rz-p-2");
                    __builder4.AddAttribute(214, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(215, "<b>Расход ВСЕГО:</b>");
                    }
                    ));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(216, "\r\n            ");
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(217);
                    __builder4.AddComponentParameter(218, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(6));
                    __builder4.AddComponentParameter(219, "class", "rz-p-2");
                    __builder4.AddAttribute(220, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenElement(221, "b");
                        // GetTotalOutcome supplies the whole-period expense figure, shown bold
                        // with no sign-based colour.
                        __builder5.AddContent(222, GetTotalOutcome());
                        __builder5.CloseElement();
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(223, "\r\n    ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenColumn>(224);
            __builder2.AddComponentParameter(225, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(10));
            __builder2.AddComponentParameter(226, "class", "rz-p-2");
            __builder2.AddAttribute(227, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRow>(228);
                __builder3.AddComponentParameter(229, "class", "rz-text-align-center");
                __builder3.AddComponentParameter(230, "Gap", "1rem");
                __builder3.AddAttribute(231, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    foreach (var monthCounter in Months)
                    {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenColumn>(232);
                        __builder4.AddComponentParameter(233, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(1));
                        __builder4.AddComponentParameter(234, "class", "rz-p-2");
                        __builder4.AddAttribute(235, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenElement(236, "b");
                            // GetOutcome is called with year then month for each Months entry,
                            // mirroring GetIncome above.
                            __builder5.AddContent(237, GetOutcome(monthCounter.yearOfMonth, monthCounter.monthInt));
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(238, "\r\n");
        // Expense detail section. It matches the income section except that IsIncome is false, and
        // it receives the same organizations, period, months and grouping kind.
        __builder.OpenComponent<global::SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatementLines>(239);
        __builder.AddComponentParameter(240, "IsIncome", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
        __builder.AddComponentParameter(241, "Organizations", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Int64>>(SelectedOrganizations));
        __builder.AddComponentParameter(242, "Period", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.DateTime>(Period));
        __builder.AddComponentParameter(243, "Months", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<(System.String monthName, System.Int32 monthInt, System.Int32 yearOfMonth)>>(Months));
        __builder.AddComponentParameter(244, "GroupKindId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(GroupKindValue));
        __builder.CloseComponent();
    }
}
