/*
 * Named organization, referenced as a customer by projects and as the owner of cash flow items.
 */
namespace SyraLix.Domain.Core.Entities;

public class Organization
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }
}
