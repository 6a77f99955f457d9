/*
 * Base user control whose LoadLanguage hook is a no-op unless overridden.
 */
using System.Windows.Forms;

namespace EvroLor.Components
{
    public class BaseComponent : UserControl
    {
        public virtual void LoadLanguage()
        {
        }
    }
}
