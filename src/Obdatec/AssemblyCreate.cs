/*
 * Declares an empty public class with no members or behavior.
 */
namespace Obdatec
{
    public class AssemblyCreate
    {
    }

}
