/*
 * Sets the material of this object's SkinnedMeshRenderer in Awake: a random entry from indexes 0
 * to 6 when the parent has a Competitor, otherwise the entry at UserPrefs.playerID, so material
 * needs at least seven entries.
 */
using UnityEngine;

public class PlayerTextureHandler : MonoBehaviour {

	public Material[] material;

    // Use this for initialization
	void Awake () {

        if (transform.parent.GetComponent<Competitor>())
        {
            RandomsetTexture();
        }
        else
        {
            setTexture();
        }
           
       
		
	}
	
	public void setTexture()
	{
		SkinnedMeshRenderer mat = GetComponent<SkinnedMeshRenderer>();

		mat.material = material[UserPrefs.playerID];
	}

    public void RandomsetTexture()
    {
        SkinnedMeshRenderer mat = GetComponent<SkinnedMeshRenderer>();
        mat.material = material[Random.Range(0,7)];

    }
}
