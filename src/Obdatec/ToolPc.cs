/*
 * PC tool stub; every ToolBase method keeps its empty default.
 */
namespace Obdatec
{
    class ToolPc : ToolBase
    {

    }
}
