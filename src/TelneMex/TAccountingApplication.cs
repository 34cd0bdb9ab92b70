/*
 * Empty abstract base class; its protected constructor lets only subclasses create instances.
 */
namespace TelneMex
{
    public abstract class TAccountingApplication
    {
        protected TAccountingApplication()
        {
        }
    }
}
