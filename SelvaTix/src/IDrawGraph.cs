/*
 * Contract for objects that draw themselves onto an IWinForm view.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace SelvaTix
{
    public interface IDrawGraph
    {
        void DrawGraph(IWinForm theWinForm);
    }
}
