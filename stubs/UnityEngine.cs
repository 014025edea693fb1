// A plain stand-in for what src/Line.cs calls of Unity's UnityEngine: GL keeps what it gets.
namespace UnityEngine;

public enum HideFlags { None, HideAndDontSave }
public record struct Vector2(float x, float y);
public record struct Color(float r, float g, float b, float a);

/// <summary>
/// Only a null check here; Unity's bool conversion also gives false for destroyed objects.
/// </summary>
public class Object { public HideFlags hideFlags; public static implicit operator bool(Object o) => o is not null; }
public class Shader : Object { }
public class Material : Object { public Shader shader = new(); public Material(string contents) { } }

public static class Mathf
{
    public const float PI = MathF.PI;
    public static float Log(float f, float p) => MathF.Log(f, p);
    public static float Sin(float f) => MathF.Sin(f);
    public static float Cos(float f) => MathF.Cos(f);
}

public static class GL
{
    public const int LINES = 1, TRIANGLES = 4;
    public static int Mode; public static Color LastColor;
    public static List<(float x, float y, float z)> Vertices = new();
    public static void Begin(int mode) => Mode = mode;
    public static void Color(Color c) => LastColor = c;
    public static void Vertex3(float x, float y, float z) => Vertices.Add((x, y, z));
    public static void End() { }
}
