/*
 * Inspector setup for a multi-phase boss: the phase list, the Animation node, a main clip and an
 * end looping clip, plus a private index of the current phase.
 */
using UnityEngine;

public class MultiPhaseBossController : MonoBehaviour 
{

    public BossPhase[] phases;
    public Animation animationNode;
    public AnimationClip mainAnimation;
    public AnimationClip endLoopingAnimation;
    private int currentPhase;

    //Standard Methods

    void Awake()
    {

    }
	
	public void StartSpawn()
    {
    }
	
	private void Spawn()
    {
    }
	
	private void Disable()
    {
    }
	private void EndPhase()
    {
    }
	
	private void StartPhase(int newPhase)
    {
    }
	
	private void PlayEndLoop()
    {
    }
	
	void OnKill(bool gameOver)
    {
        enabled = false;
    }
}
