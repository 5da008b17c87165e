/*
 * Decodes image bytes kept as TextAsset resources into ARGB32 textures with Resources.Load and
 * Texture2D.LoadImage; Load does lookup and decoding in one call, while the other static methods
 * expose each step.
 */
using UnityEngine;
public class DResources : MonoBehaviour
{
    public static Texture2D Load(string path)
    {
        TextAsset txt = Resources.Load(path, typeof(TextAsset)) as TextAsset;
        Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
        // If no TextAsset exists at the path, the zero-sized texture is returned without decoding.
        if (texture != null && txt != null)
        {
            texture.LoadImage(txt.bytes);
        }
        return texture;
    }
    public static TextAsset GetBytes(string path)
    {
        TextAsset txt = Resources.Load(path, typeof(TextAsset)) as TextAsset;
        return txt;
    }
    public static Texture2D GetTextureFromBytes(byte[] txt)
    {
        Texture2D tex = new Texture2D(0, 0, TextureFormat.ARGB32, false);
        tex.LoadImage(txt);
        return tex;

    }
    public static Texture2D GetTexture(TextAsset txt)
    {
        Texture2D tex = new Texture2D(0, 0, TextureFormat.ARGB32, false);
        tex.LoadImage(txt.bytes);
        return tex;

    }
}
