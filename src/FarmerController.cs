using UnityEngine;

/// <summary>
/// A level's farmer. Holds its animator and spawns weed plants into the patches.
/// </summary>
public class FarmerController : MonoBehaviour {

    public FarmerAnimator farmerAnimator;

    /// <summary>
    /// Prefab: a WeedPlant with its inactive pickingPoint child.
    /// </summary>
    public WeedPlant weedPlantPrefab;

    public WeedPlant CreateAWeedPlant(Vector3 position)
    {
        return Instantiate(weedPlantPrefab, position, Quaternion.identity);
    }
}
