using UnityEngine;

/// <summary>
/// Plays the farmer's ANIMSTATES on its Animator, by state name.
/// </summary>
[RequireComponent(typeof(Animator))]
public class FarmerAnimator : MonoBehaviour {

    Animator animator;

	// Use this for initialization
	void Awake () {
        animator = GetComponent<Animator>();
	}

    public void SetFarmerState(ANIMSTATES state)
    {
        animator.Play(state.ToString());
    }
}
