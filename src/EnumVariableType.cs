/*
 * Three named options, numbered 0 to 2 in declared order.
 */
namespace Converter
{
	public enum EnumVariableType
	{
		Form,
		Free,
		DataBase
	}
}
