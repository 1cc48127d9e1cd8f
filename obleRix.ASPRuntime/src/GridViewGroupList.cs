/*
 * A list of grid view groups with case-insensitive lookup by name; the indexer and FindGroupByName
 * return the first match, or null when none matches.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.ASP;
using PortalBuilder.Model;

public class GridViewGroupList : List<GridViewGroup>
{

    public GridViewGroup this[string name]
    {
        get { return FindGroupByName(name); }
    }
    public GridViewGroup FindGroupByName(string name)
    {
        foreach (GridViewGroup grp in this)
        {
            if (grp.Name.ToLower() == name.ToLower())
                return grp;
        }
        return null;
    }
    
    

   
}
