/*
 * At start, swaps the skinned renderer for a static one by baking the current pose into a new
 * mesh, which an added MeshFilter and MeshRenderer then draw with mat.
 */
using UnityEngine;

[System.Serializable]
public class bakingSkinned : MonoBehaviour 
{
	SkinnedMeshRenderer skin;
	Mesh msh;
    public Material mat;

	// Use this for initialization
    public virtual void Start()
    {
        gameObject.AddComponent(typeof(MeshFilter));
        gameObject.AddComponent(typeof(MeshRenderer));

        skin = GetComponent<SkinnedMeshRenderer>();
        msh = new Mesh();
        skin.BakeMesh(msh);
        gameObject.GetComponent<MeshFilter>().mesh = msh;
        gameObject.GetComponent<MeshRenderer>().material = mat;
        // This is removed only after BakeMesh has read from it, so from here on only the baked
        // snapshot is drawn.
        Destroy(GetComponent<SkinnedMeshRenderer>());
    }

    public virtual void Main()
    {
    }
}
