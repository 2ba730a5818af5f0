#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
#endregion

namespace LorneRo
{
    /// <summary>
    /// Builds a model as ModelProcessor does and stores what picking needs in Model.Tag:
    /// "Vertices", every triangle as three consecutive model-space corners, and
    /// "BoundingSphere", the sphere around them.
    /// </summary>
    [ContentProcessor(DisplayName = "Triangle Picking Processor")]
    public class TrianglePickingProcessor : ModelProcessor
    {
        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            ModelContent model = base.Process(input, context);
            List<Vector3> vertices = new List<Vector3>();
            AddVertices(input, vertices);
            Dictionary<string, object> tag = new Dictionary<string, object>();
            tag.Add("Vertices", vertices.ToArray());
            tag.Add("BoundingSphere", BoundingSphere.CreateFromPoints(vertices));
            model.Tag = tag;
            return model;
        }
        // Adds the triangles of every mesh under node, each with its mesh's absolute transform
        static void AddVertices(NodeContent node, List<Vector3> vertices)
        {
            MeshContent mesh = node as MeshContent;
            if (mesh != null)
            {
                Matrix transform = mesh.AbsoluteTransform;
                foreach (GeometryContent geometry in mesh.Geometry)
                    foreach (int index in geometry.Indices)
                        vertices.Add(Vector3.Transform(geometry.Vertices.Positions[index], transform));
            }
            foreach (NodeContent child in node.Children)
                AddVertices(child, vertices);
        }
    }
}
