/*
 * Five named options, numbered 0 to 4 in declared order.
 */
namespace Converter
{
	public enum EnumVariableGlobal
	{
		Local,
		Shared,
		FromAFile,
		PortWatch,
		ShiftCode
	}
}
