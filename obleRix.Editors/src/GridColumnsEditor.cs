/*
 * Collection editors of a grid's columns, its row actions and a data group filter's items. The
 * action and filter lists hold interfaces, so new items are of the model's classes.
 */
using System;
using System.ComponentModel.Design;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    public class GridColumnsEditor : CollectionEditor
    {
        public GridColumnsEditor() : base(typeof(GridColumnsCollection)) { }
    }

    public class GridRowActionCollectionEditor : CollectionEditor
    {
        public GridRowActionCollectionEditor() : base(typeof(System.Collections.Generic.List<IPortalGridViewRowAction>)) { }

        protected override Type CreateCollectionItemType()
        {
            return typeof(PortalGridViewRowAction);
        }
    }

    public class DGFilterPropertyEditor : CollectionEditor
    {
        public DGFilterPropertyEditor() : base(typeof(DGFilterItemCollection)) { }

        protected override Type CreateCollectionItemType()
        {
            return typeof(DGFilterItem);
        }
    }
}
