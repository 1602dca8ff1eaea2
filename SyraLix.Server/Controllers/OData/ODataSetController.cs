/*
 * Generic OData read set: each subclass supplies a query of models, and the two Get actions let
 * OData apply the client's query options to it.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using SyraLix.Infrastructure.Persistence;
using SyraLix.Shared.Models;

namespace SyraLix.Server.Controllers.OData;

/// <summary>
/// Набор OData api/odata/{имя контроллера}: проекция сущностей в модели, которые читает клиент.
/// </summary>
[Authorize]
public abstract class ODataSetController<TModel>(ApplicationDbContext context) : ODataController
    where TModel : BaseModel
{
    protected ApplicationDbContext Context { get; } = context;

    protected abstract IQueryable<TModel> Query();

    /// <summary>
    /// Requests asking for more than 1000 rows or expanding deeper than three levels are rejected.
    /// </summary>
    [EnableQuery(MaxTop = 1000, MaxExpansionDepth = 3)]
    public IQueryable<TModel> Get() => Query();

    /// <summary>
    /// Filters by key before OData runs; an empty result gives a not-found reply.
    /// </summary>
    [EnableQuery]
    public SingleResult<TModel> Get(long key) => SingleResult.Create(Query().Where(m => m.Id == key));
}
