/*
 * Analytics stub for PC; every TjBase method stays a no-op.
 */
namespace Obdatec
{
    class TjPc:TjBase
    {


    }
}
