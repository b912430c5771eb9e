using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace DslHost
{
    /// <summary>
    /// The IDE's toolbox on a diagram: an element tool dropped on the diagram merges its prototype
    /// into the diagram's element; a connection tool, selected when the mouse enters the diagram,
    /// makes the diagram switch to its connect action, whose gesture goes from one shape to another.
    /// </summary>
    internal static class Toolbox
    {
        /// <summary>
        /// Drops the tool's prototype on the target element; the new element is set up by
        /// <paramref name="setUp"/> in the same transaction.
        /// </summary>
        internal static ModelElement Drop(ModelElement target, ModelingToolboxItem item, Action<ModelElement> setUp)
        {
            Store store = target.Store;
            using (Transaction t = store.TransactionManager.BeginTransaction("Drop " + item.DisplayName))
            {
                ModelElement added = new ElementOperations(store, store.DefaultPartition).Merge(target, item.Prototype).RootElements[0];
                setUp(added);
                t.Commit();
                return added;
            }
        }

        /// <summary>
        /// Draws with the connection tool from the source element's shape to the target's; false
        /// when the tool refuses.
        /// </summary>
        internal static bool Draw(Diagram diagram, ToolboxItem tool, ModelElement source, ModelElement target)
        {
            ToolboxItem selected = tool;
            DiagramView view = new DiagramView(diagram);
            view.Toolbox = DteStandIn.StandInProxy.Create<IToolboxService>(new Dictionary<string, Func<object[], object>>
            {
                { "GetSelectedToolboxItem", a => selected },
                { "SelectedToolboxItemUsed", a => { selected = null; return null; } },
            });
            diagram.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView, PointD.Empty));
            ConnectAction action = view.DiagramClientView.ActiveMouseAction as ConnectAction;
            return action != null && action.Connect(ShapeOf(diagram, source), ShapeOf(diagram, target));
        }

        internal static ShapeElement ShapeOf(Diagram diagram, ModelElement element)
        {
            return diagram.NestedChildShapes.First(s => s.ModelElement == element);
        }
    }
}
