/*
 * Holds one GIF frame: its pixel size and its Color32 pixel data.
 */
namespace Moments.Encoder
{
    using System.Text;
    using UnityEngine;

    public class GifFrame
    {
        public int Width;
        public int Height;
        public Color32[] Data;
    }
}
