/*
 * Checks whether a string parses as a Guid, for use as a validation predicate.
 */
namespace SyraLix.Application.Common;

public static class ValidationHelper
{
	public static bool BeGuid(string id)
	{
		return Guid.TryParse(id, out _);
	}
}
