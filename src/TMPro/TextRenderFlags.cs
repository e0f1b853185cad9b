/*
 * Defines render flags where zero means none and 0xFF sets all eight low bits.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace TMPro
{
    public enum TextRenderFlags { DontRender = 0x0, Render = 0xFF }
}
