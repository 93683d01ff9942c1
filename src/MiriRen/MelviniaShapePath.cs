/*
 * Wraps an ordered list of MelviniaShapeNode. Add appends, and the indexer reads straight from
 * Nodes, which stays publicly mutable.
 */
using System.Collections.Generic;

namespace MiriRen
{
    /// <summary>
    /// Lvyh形状路径：按顺序排列的结点。
    /// </summary>
    public class MelviniaShapePath
    {
        public List<MelviniaShapeNode> Nodes { get; } = new List<MelviniaShapeNode>();

        public MelviniaShapeNode this[int index] => Nodes[index];

        public void Add(MelviniaShapeNode node)
        {
            Nodes.Add(node);
        }
    }
}
