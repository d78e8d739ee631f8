/*
 * Uses every PayBase default: payments do nothing, readiness checks return true.
 */
namespace Obdatec
{
    class PayPc:PayBase
    {
    }
    

}
