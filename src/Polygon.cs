/*
 * An ordered list of FeatPoint items that adds nothing beyond List<FeatPoint>.
 */
using System.Collections.Generic;

namespace Elnotra.Model
{
    public class Polygon : List<FeatPoint>
    {
        public Polygon() { }
    }
}
