/*
 * Holds one page of query results together with paging metadata. CreateAsync runs a count query
 * and a Skip/Take query against the same source, and the constructor works out the page count from
 * those results.
 */
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Common.Models;

public sealed class PaginatedList<T>
{
	public List<T> Items { get; }

	public int PageNumber { get; }

	public int TotalPages { get; }

	public int TotalCount { get; }

	public PaginatedList(List<T> items, int count, int pageNumber, int pageSize)
	{
		PageNumber = pageNumber;
		// The count is rounded up, so 25 items at page size 10 give 3 pages.
		TotalPages = (int)Math.Ceiling(count / (double)pageSize);
		TotalCount = count;
		Items = items;
	}

	public bool HasPreviousPage => PageNumber > 1;

	public bool HasNextPage => PageNumber < TotalPages;

	public static async Task<PaginatedList<T>> CreateAsync(IQueryable<T> source, int pageNumber, int pageSize)
	{
		var count = await source.CountAsync();
		// pageNumber is 1-based: page 3 with size 10 skips 20 rows and takes the next 10.
		var items = await source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync();
		return new PaginatedList<T>(items, count, pageNumber, pageSize);
	}
};
