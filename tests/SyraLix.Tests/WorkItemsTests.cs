/*
 * Exercises work items through the shared host's API: quick create, edit, copy and delete, the
 * board's filters and card moves, and the full form with tags, comments and notifications.
 * SetupAsync signs in the admin, reads the admin's id from the database and creates a project
 * named per test, so tests see only their own items. CreateAsync uses the light create route with
 * just a name, type and project. Some steps write to the database through the host to reach states
 * these API calls do not set up, such as an extra user or an item with no assignee.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using SyraLix.Domain.Core.Entities;
using SyraLix.Services.Shared.WorkItems;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Shared.Models.Users;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Tests;

/// <summary>
/// Рабочие элементы: список, доска и форма элемента.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class WorkItemsTests(SyraLixHost host)
{
    private async Task<(HttpClient Client, string AdminId, ProjectModel Project)> SetupAsync(string name)
    {
        var client = await host.SignedInClientAsync();
        var adminId = await host.Db(db => db.Users.Where(u => u.Email == SyraLixHost.AdminEmail).Select(u => u.Id).SingleAsync());
        var project = await client.Post<ProjectModel>("Projects/Create", new { name, approverId = adminId });
        return (client, adminId, project);
    }

    private static Task<WorkItemModel> CreateAsync(HttpClient client, ProjectModel project, string name, WorkItemType type = WorkItemType.Task) =>
        client.Post<WorkItemModel>("WorkItems/LightCreate", new { name, itemType = (int)type, projectId = project.Id });

    [Fact]
    public async Task List_QuickCreateEditCopyAndDelete()
    {
        var (client, adminId, project) = await SetupAsync("Список РЭ");

        // An empty name is refused with 400 and some detail text.
        Assert.NotEmpty(await client.PostAsJsonAsync("WorkItems/LightCreate", new { name = "", itemType = 4, projectId = project.Id }).Refused());
        var item = await CreateAsync(client, project, "Форма входа");
        // A new item starts at status 0 with its creator as both author and assignee.
        Assert.Equal((0, adminId, adminId), (item.Status, item.AuthorId, item.AssignedUserId));

        var bug = await client.Post<WorkItemModel>("WorkItems/LightUpdate", new { id = item.Id, name = "Форма входа падает", itemType = (int)WorkItemType.Bug });
        Assert.Equal((int)WorkItemType.Bug, bug.ItemType);

        // The copy takes the edited name and starts at status 0, leaving the project with two
        // items.
        var copy = await client.Post<WorkItemModel>("WorkItems/Copy", new { workItemId = item.Id });
        Assert.Equal(("Форма входа падает", 0), (copy.Name, copy.Status));
        Assert.Equal(2, (await client.OData<WorkItemModel>($"WorkItemsOdata?$filter=ProjectId eq {project.Id}")).Count);

        await client.Delete($"WorkItems/Delete/{copy.Id}");
        Assert.Single(await client.OData<WorkItemModel>($"WorkItemsOdata?$filter=ProjectId eq {project.Id}"));
    }

    [Fact]
    public async Task Board_FiltersAndMovesCards_AndAReassignmentNotifiesBothUsersEvenFromNobody()
    {
        var (client, adminId, project) = await SetupAsync("Доска");
        var stage = await client.Post<SubProjectModel>("SubProjects/Create", new { name = "Спринт 1", projectId = project.Id });
        var task = await CreateAsync(client, project, "Задача");
        var bug = await CreateAsync(client, project, "Ошибка", WorkItemType.Bug);
        // A full update puts only the bug into the stage, so the stage filter below can tell the
        // two apart.
        await client.Post<WorkItemModel>("WorkItems/Update", new { id = bug.Id, name = "Ошибка", itemType = (int)WorkItemType.Bug, status = 0, sprintId = stage.Id, assignedUserId = adminId });
        // An extra user is inserted directly, with no password or roles, only to be a target for
        // assignment.
        var memberId = await host.Db(async db =>
        {
            var user = new ApplicationUser { UserName = "dev@example.org", Email = "dev@example.org", LastName = "Разработчик" };
            db.Users.Add(user);
            await db.SaveChangesAsync();
            return user.Id;
        });

        // Board ids are sorted so comparisons ignore the order of cards.
        async Task<List<long>> Board(object query) => (await client.Post<List<WorkItemForBoardModel>>("WorkItems/GetWorkItemsForBoard", query)).Select(w => w.Id).Order().ToList();
        Assert.Equal([task.Id, bug.Id], await Board(new { projectId = project.Id }));
        // Type filter 0 keeps only the bug, and the stage filter keeps only the bug placed in it.
        Assert.Equal([bug.Id], await Board(new { projectId = project.Id, workItemTypes = new[] { 0 } }));
        Assert.Equal([bug.Id], await Board(new { projectId = project.Id, sprintId = stage.Id }));

        // Moves the task from status 0 to 1, as a drag between columns would.
        var moved = await client.Post<WorkItemModel>("WorkItems/ChangeStatus", new { workItemId = task.Id, oldStatus = 0, newStatus = 1 });
        Assert.Equal(1, moved.Status);

        await client.Post<WorkItemModel>("WorkItems/ChangeAssignedUser", new { workItemId = task.Id, assignedUserId = memberId, previousAssignedUserId = adminId });
        // After the task goes to the new user, the assignee filter returns it, and "my tasks"
        // returns only the bug still assigned to the admin.
        Assert.Equal([task.Id], await Board(new { projectId = project.Id, assignedUserId = memberId }));
        Assert.Equal([bug.Id], await Board(new { projectId = project.Id, showMyTasks = true }));

        // The bug's assignee is cleared in the database, so the next reassignment starts from
        // nobody and sends no previous assignee.
        var unassigned = await host.Db(async db =>
        {
            var entity = await db.WorkItems.SingleAsync(w => w.Id == bug.Id);
            entity.AssignedUserId = null;
            await db.SaveChangesAsync();
            return entity.Id;
        });
        await client.Post<WorkItemModel>("WorkItems/ChangeAssignedUser", new { workItemId = unassigned, assignedUserId = memberId });
        // The new user gets two notices of type 104, one from each reassignment, including the one
        // from nobody.
        var notified = await host.Db(db => db.NoticesQueueItems.CountAsync(q => q.RecipientId == memberId && q.Notice.NoticeTypeId == 104));
        Assert.Equal(2, notified);
    }

    [Fact]
    public async Task Form_UpdatesFieldsTagsAndComments_AndNotifiesTheAssignee_AndAnotherUsersEditKeepsTheAuthor()
    {
        var (client, adminId, project) = await SetupAsync("Форма РЭ");
        var item = await CreateAsync(client, project, "Отчет");

        // Sets most form fields in one update, and the reply carries the new name, status,
        // estimate and completed work.
        var updated = await client.Post<WorkItemModel>("WorkItems/Update", new
        {
            id = item.Id, name = "Отчет по часам", description = "<p>описание</p>", status = 2, itemType = (int)WorkItemType.Feature,
            priority = 1, assignedUserId = adminId, originalEstimate = 8m, completedWork = 2m, startDate = new DateTime(2026, 12, 1)
        });
        Assert.Equal(("Отчет по часам", 2, 8m, 2m), (updated.Name, updated.Status, updated.OriginalEstimate, updated.CompletedWork));

        // Adds two tags and removes the first; reading the item by key shows only the remaining
        // tag.
        var tag = await client.Post<WorkItemTagModel>("WorkItems/AddTag", new { workItemId = item.Id, tag = "отчеты" });
        await client.Post<WorkItemTagModel>("WorkItems/AddTag", new { workItemId = item.Id, tag = "срочно" });
        await client.Post<long>("WorkItems/RemoveTag", new { workItemId = item.Id, tagId = tag.Id });
        var withTags = await client.GetFromJsonAsync<WorkItemModel>($"odata/WorkItemsOdata({item.Id})");
        Assert.Equal(["срочно"], withTags!.Tags.Select(t => t.Tag));

        await client.Post<WorkItemCommentModel>("WorkItems/AddComment", new { workItemId = item.Id, comment = "<p>Готово наполовину</p>" });
        // Selects a few fields and expands the author's name parts, and the admin's last name is
        // checked in the reply.
        var comments = await client.OData<WorkItemCommentModel>($"WorkItemCommentsOdata?$count=true&$select=Id,Description,CreatedDate,AuthorId&$expand=Author($select=LastName,FirstName,MidName)&$filter=WorkItemId eq {item.Id}");
        Assert.Equal(("<p>Готово наполовину</p>", "Администратор"), (comments.Single().Description, comments[0].Author.LastName));
        // A second item gets the same comment text, so the item filter in the service call has a
        // comment to exclude.
        var other = await CreateAsync(client, project, "Другой");
        await client.Post<WorkItemCommentModel>("WorkItems/AddComment", new { workItemId = other.Id, comment = "<p>Готово наполовину</p>" });
        // WorkItemService runs over the test's client; the text filter matches both comments, the
        // item filter keeps the first item's, and exactly that comment comes back.
        var itemsComments = await new WorkItemService(client).GetCommentsAsync(0, 20,
            "Description eq '<p>Готово наполовину</p>' or Description eq '<p>нет</p>'", null, $"WorkItemId eq {item.Id}");
        Assert.Equal(comments[0].Id, itemsComments.EntityResult.Data.Single().Id);

        // Distinct notice types queued for the admin whose message contains the item id must be
        // exactly 101, 102, 103 and 107.
        var notices = await host.Db(db => db.NoticesQueueItems.Where(q => q.RecipientId == adminId && q.Notice.Message.Contains(item.Id.ToString()))
            .Select(q => q.Notice.NoticeTypeId).Distinct().OrderBy(t => t).ToListAsync());
        Assert.Equal([101, 102, 103, 107], notices);
        // Commenting on an unknown item id answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsJsonAsync("WorkItems/AddComment", new { workItemId = 999999, comment = "x" })).StatusCode);

        // A user without roles signs in and updates the item, and the author stays the admin.
        await client.Post<UserModel>("Users/Create", new { userName = "editor@example.org", password = "Editor123!", roles = Array.Empty<string>() });
        var editor = await host.SignedInClientAsync("editor@example.org", "Editor123!");
        var editedByAnother = await editor.Post<WorkItemModel>("WorkItems/Update", new { id = item.Id, name = "Отчет по часам", status = 2, itemType = (int)WorkItemType.Feature, assignedUserId = adminId });
        Assert.Equal(adminId, editedByAnother.AuthorId);
    }
}
