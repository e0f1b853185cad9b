/*
 * Start spawns NumberOfNPC objects at the origin, each showing a yellow "@" at font size 96. A
 * SpawnType of 0 uses TextMeshPro for every object; any other value uses the legacy TextMesh with
 * TheFont.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        // 0 - TextMeshPro, otherwise TextMesh
        public int SpawnType = 0;
        public Font TheFont;
        public int NumberOfNPC = 12;

        void Awake() { }

        // Use this for initialization
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // TextMesh Pro Implementation
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh tm = go.AddComponent<TextMesh>();
                    // A TextMesh renderer draws with the font's own material, so TheFont must be
                    // assigned in the inspector for this branch to render anything.
                    tm.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    tm.font = TheFont;

                    tm.anchor = TextAnchor.MiddleCenter;
                    tm.fontSize = 96;
                    tm.color = new Color32(255, 255, 0, 255);
                    tm.text = "@";
                }
            }
        }
    }
}
