/*
 * Wraps a new PropertyUC as the content of a DefaultPadContent pad, adding no behaviour of its
 * own.
 */
using DorreNix.Model.Visiter;
using DorreNix.Projects;
using DorreNix.Core;
using Modules.Communal.PropertyGrid.View;
using DorreNix.Model.ViewModel;
using DorreNix.Model;

namespace Modules.Communal.PropertyGrid
{
    public class PropertyGridPad : DefaultPadContent
    {
        public PropertyGridPad():base(new PropertyUC())
        {
        }
    }
}
