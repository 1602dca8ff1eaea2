/*
 * Renders the page for creating a user by building the Blazor render tree in code. BuildRenderTree
 * always emits the browser title and the page header. Until the inherited AllRoles list is set, it
 * then shows only a loading indicator; after that it shows a Radzen template form bound to
 * UserModel, with content from BuildFormContent. That content holds a user-data fieldset, a role
 * fieldset, and save and cancel buttons. OpenRow, CloseRow, AddTextBoxRow and AddRequiredValidator
 * build the repeated grid rows and validators, and every field edit writes straight into UserModel
 * or SelectedRoles.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Shared;
using SyraLix.Shared.Models.Users;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.Users;

[Authorize(Policy = "CanManageUsers")]
[Route("/adduser")]
public class UserAddForm : UserAddFormBase
{
    /// <summary>
    /// One constant feeds both the browser title and the header component, so the two always show
    /// the same text.
    /// </summary>
    private const string PageName = "Создание пользователя";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, PageName)));
        builder.CloseComponent();
        builder.OpenComponent<FormPageName>(3);
        builder.AddAttribute(4, "Name", PageName);
        builder.CloseComponent();

        // While AllRoles is null, the method returns after the loading indicator, so the form and
        // the role select bar are never built over null data; a later render with AllRoles set
        // builds the form instead.
        if (AllRoles == null)
        {
            builder.OpenComponent<Loading>(5);
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<RadzenTemplateForm<UserCreateModel>>(6);
        builder.AddAttribute(7, "Data", UserModel);
        // Because the callback is created with this as its receiver, the page re-renders after the
        // awaited inherited Submit finishes.
        builder.AddAttribute(8, "Submit", EventCallback.Factory.Create<UserCreateModel>(this, async args => await Submit(args)));
        // The EditContext argument is ignored; each render hands the BuildFormContent method group
        // back as the form's child fragment.
        builder.AddAttribute(9, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds two rows. The first is a centered half-width column holding both fieldsets; the
    /// second is a full-width centered row holding the buttons. Sequence numbers start again at 0
    /// because this fragment renders separately from BuildRenderTree.
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row justify-content-center");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-md-6");

        builder.OpenComponent<RadzenFieldset>(4);
        builder.AddAttribute(5, "Text", "Информация о пользователе");
        builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildUserFields);
        builder.CloseComponent();

        builder.OpenComponent<RadzenFieldset>(7);
        builder.AddAttribute(8, "Text", "Роли");
        builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildRoleFields);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row justify-content-center");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-md-12 d-flex align-items-end justify-content-center");
        builder.AddAttribute(14, "style", "margin-top: 16px;");

        builder.OpenComponent<RadzenButton>(15);
        // This button has no click handler and only submits the enclosing form, which reaches the
        // Submit callback set in BuildRenderTree.
        builder.AddAttribute(16, "ButtonType", ButtonType.Submit);
        builder.AddAttribute(17, "Icon", "save");
        builder.AddAttribute(18, "Text", "Сохранить");
        builder.CloseComponent();

        builder.OpenComponent<RadzenButton>(19);
        builder.AddAttribute(20, "ButtonStyle", ButtonStyle.Light);
        builder.AddAttribute(21, "Icon", "cancel");
        builder.AddAttribute(22, "style", "display: inline-block; margin-left: 10px;");
        builder.AddAttribute(23, "Text", "Отменить");
        // The cancel button is a plain click that does not submit the form; it calls the inherited
        // Cancel.
        builder.AddAttribute(24, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Each field sits in its own region, numbered 0 to 6 in call order. This lets the helpers
    /// reuse their fixed internal numbers without colliding with one another.
    /// </summary>
    private void BuildUserFields(RenderTreeBuilder builder)
    {
        // Email is the only field given both a required and an email validator. Validators find
        // their input by the Name "UserName", so those two strings must stay equal.
        AddTextBoxRow(builder, 0, "Введите Email", "UserName", UserModel.UserName,
            value => UserModel.UserName = value, () => UserModel.UserName,
            "Поле Email обязетельно для заполнения", "Введите Email в правильном формате");

        // The password is written out inline because it needs RadzenPassword rather than a text
        // box. Its numbers start at 4 because OpenRow uses 0 to 3.
        builder.OpenRegion(1);
        OpenRow(builder, "col-md-12");
        builder.OpenComponent<RadzenPassword>(4);
        builder.AddAttribute(5, "Placeholder", "Введите пароль...");
        builder.AddAttribute(6, "Class", "w-100");
        builder.AddAttribute(7, "Name", "Password");
        builder.AddAttribute(8, "Value", UserModel.Password);
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<string>(this, value => UserModel.Password = value));
        builder.AddAttribute(10, "ValueExpression", (Expression<Func<string>>)(() => UserModel.Password));
        builder.CloseComponent();
        AddRequiredValidator(builder, 11, "Password", "Поле Пароль обязетельно для заполнения");
        CloseRow(builder);
        builder.CloseRegion();

        AddTextBoxRow(builder, 2, "Введите Фамилию", "LastName", UserModel.LastName,
            value => UserModel.LastName = value, () => UserModel.LastName,
            "Поле Фамилия обязетельно для заполнения");

        AddTextBoxRow(builder, 3, "Введите Имя", "FirstName", UserModel.FirstName,
            value => UserModel.FirstName = value, () => UserModel.FirstName,
            "Поле Имя обязетельно для заполнения");

        // No validator texts are passed, so MidName and Position render without validators and may
        // be left empty.
        AddTextBoxRow(builder, 4, "Введите Отчество", "MidName", UserModel.MidName,
            value => UserModel.MidName = value, () => UserModel.MidName);

        AddTextBoxRow(builder, 5, "Введите Должность", "Position", UserModel.Position,
            value => UserModel.Position = value, () => UserModel.Position);

        builder.OpenRegion(6);
        OpenRow(builder, "col-md-12");
        builder.OpenComponent<RadzenDatePicker<DateTime?>>(4);
        builder.AddAttribute(5, "Placeholder", "Введите Дату рождения");
        builder.AddAttribute(6, "DateFormat", "dd.MM.yyyy");
        builder.AddAttribute(7, "style", "width: 100%;");
        builder.AddAttribute(8, "Name", "DateOfBirth");
        // The cast to object selects the general AddAttribute overload for the nullable date; a
        // null value shows an empty picker.
        builder.AddAttribute(9, "Value", (object)UserModel.DateOfBirth);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => UserModel.DateOfBirth = value));
        builder.AddAttribute(11, "ValueExpression", (Expression<Func<DateTime?>>)(() => UserModel.DateOfBirth));
        builder.CloseComponent();
        CloseRow(builder);
        builder.CloseRegion();
    }

    private void BuildRoleFields(RenderTreeBuilder builder)
    {
        OpenRow(builder, "col-md-12 align-items-center d-flex");
        builder.OpenComponent<RadzenSelectBar<IEnumerable<string>>>(4);
        builder.AddAttribute(5, "Multiple", true);
        // The cast to non-generic IEnumerable matches the select bar's Data parameter. Options
        // show each role's Name, and because Multiple is true the selected Id strings are
        // collected into SelectedRoles.
        builder.AddAttribute(6, "Data", (System.Collections.IEnumerable)AllRoles);
        builder.AddAttribute(7, "TextProperty", "Name");
        builder.AddAttribute(8, "ValueProperty", "Id");
        builder.AddAttribute(9, "Value", SelectedRoles);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => SelectedRoles = value));
        builder.AddAttribute(11, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => SelectedRoles));
        builder.CloseComponent();
        CloseRow(builder);
    }

    /// <summary>
    /// Each validator is emitted only when its text is non-null. For example, LastName passes only
    /// requiredText, so it gets a text box and a required validator at 11 but no email validator at
    /// 12.
    /// </summary>
    private void AddTextBoxRow(RenderTreeBuilder builder, int sequence, string placeholder, string name, string value,
        Action<string> setValue, Expression<Func<string>> valueExpression, string requiredText = null, string emailText = null)
    {
        builder.OpenRegion(sequence);
        OpenRow(builder, "col-md-12");
        builder.OpenComponent<RadzenTextBox>(4);
        builder.AddAttribute(5, "Placeholder", placeholder);
        builder.AddAttribute(6, "style", "width: 100%;");
        builder.AddAttribute(7, "Name", name);
        builder.AddAttribute(8, "Value", value);
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddAttribute(10, "ValueExpression", valueExpression);
        builder.CloseComponent();

        if (requiredText != null)
        {
            AddRequiredValidator(builder, 11, name, requiredText);
        }

        if (emailText != null)
        {
            builder.OpenComponent<RadzenEmailValidator>(12);
            builder.AddAttribute(13, "Component", name);
            builder.AddAttribute(14, "Text", emailText);
            builder.AddAttribute(15, "Popup", true);
            builder.AddAttribute(16, "Style", "position: absolute");
            builder.CloseComponent();
        }

        CloseRow(builder);
        builder.CloseRegion();
    }

    /// <summary>
    /// The validator gets its own region so that its internal numbers 0 to 4 stay fixed, while the
    /// caller's sequence places it among sibling frames.
    /// </summary>
    private static void AddRequiredValidator(RenderTreeBuilder builder, int sequence, string component, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenRequiredValidator>(0);
        builder.AddAttribute(1, "Component", component);
        builder.AddAttribute(2, "Text", text);
        builder.AddAttribute(3, "Popup", true);
        builder.AddAttribute(4, "Style", "position: absolute");
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Uses sequence numbers 0 to 3 and leaves two divs open. Every call must be paired with
    /// CloseRow inside the same region, and content placed between the two calls must be numbered
    /// from 4 upward.
    /// </summary>
    private static void OpenRow(RenderTreeBuilder builder, string cellClass)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", cellClass);
    }

    private static void CloseRow(RenderTreeBuilder builder)
    {
        builder.CloseElement();
        builder.CloseElement();
    }
}
