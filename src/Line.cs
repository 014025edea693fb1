using UnityEngine;
using System.Collections.Generic;

namespace ContinuousLine
{
    public class Line
    {
        // Describes different methods that can be used to draw a line based on user settings.
        delegate void DrawFunction();

        // There is no particular reason to edit this.
        private const int LOGBASE = 2;

        // The function that is out to use to draw a line.
        private DrawFunction drawFunction;
        
        // The array of points that are currently used to draw a line.
        private List<Vector2> points;
        
        // The color that the line will be drawn in.
        private Color lineColor;

        // The width of the line.
        private int lineSize;

        // The number of steps used used to draw a curve based on given points.
        private int intervalNum;

        // how much the arc angle will increase each time the line is drawn.
        private float intervalAngle;

        /// <summary>
        /// Makes a line through the caller's screen points, of a color and a width in pixels.
        /// </summary>
        public Line(List<Vector2> points, Color lineColor, int lineSize)
        {
            this.points = points;
            this.lineColor = lineColor;
            this.lineSize = lineSize;
            this.intervalNum = 8 * (int)Mathf.Log(lineSize, LOGBASE);
            this.intervalAngle = 2 * Mathf.PI / this.intervalNum;
            this.drawFunction = lineSize <= 1 ? this.DrawThinLine : this.DrawWideLine;
        }

        /// <summary>
        /// Clears all currently stored points from the array. Call this arter each successful line draw.
        /// </summary>
        public void ClearPoints()
        {
            this.points.Clear();
        }

        /// <summary>
        /// Calls on the function delegate to draw a line using your given settings.
        /// </summary>
        public void Draw()
        {
            // Draw runs whichever method drawFunction holds.
            this.drawFunction();
        }

        /// <summary>
        /// Assign the line material to a given material. This function will only create a material if it doesn't exist.
        /// </summary> 

        public static void AssignLineMaterial(ref Material lineMaterial)
        {
            // Unity's bool test on a Material is also false for one that has been destroyed, so a
            // destroyed material is rebuilt here rather than reused.
            if (!lineMaterial)
            {
                // The caller's field is replaced through ref, so later calls with it skip
                // creation.
                lineMaterial = new Material("Shader \"On-Screen Drawing/No Cull Line Shader 2\" {\tProperties {\t\t_Color (\"Base (RGB)\", Color) = (1, 1, 1, 1)\t}\tSubShader {\t\tLighting Off\t\tCull Off\t\tBindChannels {\t\t\tBind \"Color\", color\t\t}\t\tPass {\t\t\tColor [_Color]\t\t}\t}}");

                /*
		         * Creating the a bare-bones shader in raw text since there was no access to the asset bundle to grab it. 
		         * 1) Disables backface culling
		         * 2) Hides lighting
		         */
                lineMaterial.hideFlags = HideFlags.HideAndDontSave;
                // HideAndDontSave keeps the material and its shader out of the hierarchy and out
                // of saved scenes, and scene loads do not unload them, so they stay until
                // destroyed explicitly.
                lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
            }
        }

        private void DrawThinLine()
        {
            GL.Begin(GL.LINES);
            GL.Color(this.lineColor);
            for (int i = 1; i < this.points.Count; i++)
            {
                GL.Vertex3(this.points[i - 1].x, this.points[i - 1].y, 0);
                GL.Vertex3(this.points[i].x, this.points[i].y, 0);
            }
            GL.End();
        }

        // Discs at the points, their edges swept to the point before: round joints, no division.
        private void DrawWideLine()
        {
            GL.Begin(GL.TRIANGLES);
            GL.Color(this.lineColor);
            for (int i = 0; i < this.points.Count; i++)
            {
                for (int step = 0; step < this.intervalNum; step++)
                {
                    GL.Vertex3(this.points[i].x, this.points[i].y, 0);
                    this.DiscVertex(i, step);
                    this.DiscVertex(i, step + 1);
                    if (i > 0)
                    {
                        this.DiscVertex(i, step);
                        this.DiscVertex(i, step + 1);
                        this.DiscVertex(i - 1, step + 1);
                        this.DiscVertex(i, step);
                        this.DiscVertex(i - 1, step + 1);
                        this.DiscVertex(i - 1, step);
                    }
                }
            }
            GL.End();
        }

        private void DiscVertex(int index, int step)
        {
            float angle = step * this.intervalAngle, radius = this.lineSize / 2f;
            GL.Vertex3(this.points[index].x + radius * Mathf.Cos(angle), this.points[index].y + radius * Mathf.Sin(angle), 0);
        }
    }
}
