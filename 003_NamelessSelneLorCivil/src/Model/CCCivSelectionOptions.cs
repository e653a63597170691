/*
 * Selection options type for this module; it adds nothing to its base.
 */
using Nameless.SelneLor.Model;

namespace Nameless.SelneLor.Civil.Model
{
	public class CCCivSelectionOptions : SelectionOptions
	{
		public CCCivSelectionOptions() { }
	}
}
