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
    }
}
