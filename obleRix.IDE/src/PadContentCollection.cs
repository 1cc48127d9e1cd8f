/*
 * List of pads with two first-match lookups, one by PadName and one by type. Both return null when
 * nothing matches.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.IDE
{
    public class PadContentCollection:List <IPadContent>
    {
        public PadContentCollection()
        {
        }

        /// <summary>
        /// Compares names with ordinal, case-sensitive string equality. This overload sits beside
        /// the inherited int indexer, so pads[0] and pads["OutputPad"] both work.
        /// </summary>
        public IPadContent this[string contentName]
        {
            get
            {                
                foreach (IPadContent content in this )
                {
                    if (content.PadName == contentName)
                        return content;
                }

                return null;
            }
        }

        public IPadContent GetPadContent(Type padType)
        {            
            foreach (IPadContent content in this)
            {
                // Also matches subclasses and implementers of padType, so asking for an interface
                // returns the first pad implementing it. A null padType throws.
                if (padType.IsInstanceOfType( content))                    
                        return content;
            }

            return null;
        }
    }  
}
