/*
 * Work item endpoints: light and full create or update, status and assignee changes, tags,
 * comments, copying, board listing and deletion; only the inherited sign-in requirement applies.
 */
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Server.Controllers;

public sealed class WorkItemsController : ApiControllerBase
{
    /// <summary>
    /// LightCreate, LightUpdate and Update are separate commands that each return a work item
    /// model.
    /// </summary>
    [HttpPost("LightCreate")]
    public Task<WorkItemModel> LightCreate(WorkItemLightCreateCommand command) => Send(command);

    [HttpPost("LightUpdate")]
    public Task<WorkItemModel> LightUpdate(WorkItemLightUpdateCommand command) => Send(command);

    [HttpPost("Update")]
    public Task<WorkItemModel> Update(WorkItemUpdateCommand command) => Send(command);

    [HttpPost("ChangeStatus")]
    public Task<WorkItemModel> ChangeStatus(WorkItemChangeStatusCommand command) => Send(command);

    [HttpPost("ChangeAssignedUser")]
    public Task<WorkItemModel> ChangeAssignedUser(WorkItemChangeAssignedUserCommand command) => Send(command);

    [HttpPost("AddTag")]
    public Task<WorkItemTagModel> AddTag(WorkItemAddTagCommand command) => Send(command);

    /// <summary>
    /// Removing a tag returns a long from the handler rather than a model.
    /// </summary>
    [HttpPost("RemoveTag")]
    public Task<long> RemoveTag(WorkItemRemoveTagCommand command) => Send(command);

    [HttpPost("AddComment")]
    public Task<WorkItemCommentModel> AddComment(WorkItemAddCommentCommand command) => Send(command);

    [HttpPost("Copy")]
    public Task<WorkItemModel> Copy(WorkItemCopyCommand command) => Send(command);

    /// <summary>
    /// Board listing is a POST, so the query travels in the request body.
    /// </summary>
    [HttpPost("GetWorkItemsForBoard")]
    public Task<List<WorkItemForBoardModel>> GetWorkItemsForBoard(GetWorkItemsForBoardQuery query) => Send(query);

    [HttpDelete("Delete/{id:long}")]
    public Task<long> Delete(long id) => Send(new WorkItemDeleteCommand { Id = id });
}
