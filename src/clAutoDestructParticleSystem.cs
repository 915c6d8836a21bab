using UnityEngine;

//this class handles the deletion of single particle systems
//For a particle the two deletion types are auto destruct (after all the particles have died)
//	and "force time to live" that also uses a system of marking the particle for destruction after all the particles in the system are done
[System.Serializable]
public struct clParticleData
{
	//the particle and its current settings
	public ParticleSystem particleSystem;
	/// <summary>
	/// When both are set, forceTimeToLive wins in Process. autoDestruct is only consulted when no
	/// forced lifetime is active.
	/// </summary>
	public bool autoDestruct;
	private float lifeTime;
	private float deathTagTimeStamp;
	
	//internal variables for keeping logic on deletion
	private bool taggedForDestruction;
	private bool forceTimeToLive;
	private bool isDead;
	private float estimatedAutoDestructLifeTime;
	
	/// <summary>
	/// Must run once before Process. A missing particle system marks the entry dead at once, and it
	/// then counts as finished.
	/// </summary>
	public void Init () 
	{
		taggedForDestruction = false;
		forceTimeToLive = false;
		isDead = false;
		
		//if there is no particle referenced, kill the node
		if(!particleSystem)
		{	
			isDead = true;
			Debug.Log("Warning: No Particle System Attached! System Disabled." );
		}
		else
		{
			//standard auto destruct life time
			estimatedAutoDestructLifeTime = Time.time + particleSystem.duration + particleSystem.startLifetime  + particleSystem.startDelay;
		}
	}
	
	/// <summary>
	/// Returns true while the system is still alive. Once isDead is set it stays set, and every
	/// later call returns false.
	/// </summary>
	public bool Process()
	{		
		if( isDead )
		{
			return false;
		}
		else if( particleSystem==null )
		{
			isDead = true;
			return false;
		}
		
		else
		{
			//destroy the particle "forcefully" when the time is up
			if(forceTimeToLive)
			{
				// Example: tagged at 10 with timeToLive 2, so emission stops on the first frame
				// where Time.time is 12 or more.
				if(lifeTime + deathTagTimeStamp <= Time.time)
				{
					isDead = true;
					particleSystem.enableEmission = false;
				}
			}
			//stardard non-forceful destruction of particle when all of its particles are dead
			else if(autoDestruct)
			{
				// Example: at Time.time 10 with duration 2, startLifetime 1.5 and startDelay 0.5,
				// the estimate is 14. The system dies on the first frame after 14.
				if(estimatedAutoDestructLifeTime < Time.time)
				{
					isDead = true;
					particleSystem.enableEmission = false;
				}
			}
		}
		
		return !isDead;
		
	}
	
	//tag the particle for destruction once all the particles in the system are done
	public void KillLoop()
	{
		//check to see that this particle isn't currently tagged
		if(taggedForDestruction)
			return;
		//check to see that there is a particle at all
		if(particleSystem == null)
			return;
		
		//kill the old loop and let it finish
		taggedForDestruction = true;
		// Turning off looping and zeroing the emission rate stops new particles while existing
		// ones play out.
		particleSystem.loop = false;
		particleSystem.emissionRate = 0;
		
		//calculate auto destruct life since particles will be emitted during kill loop
		estimatedAutoDestructLifeTime = Time.time + particleSystem.duration + particleSystem.startLifetime + particleSystem.startDelay;
		// The deadline is recomputed from the moment of tagging, because particles emitted before
		// the kill still need their full lifetime.
		autoDestruct = true;
	}
	
	//tag the particle for destruction after the passed time in seconds
	public void KillLoop(float timeToLive)
	{
		//check to see that this particle isn't currently tagged
		if(taggedForDestruction)
			return;
		//check to see that there is a particle at all
		if(particleSystem == null)
			return;
		
		//enable the force time to live and mark its lifetime and timetamp on marking it for destruction
		taggedForDestruction = true;
		// Only the first KillLoop call counts. Later calls of either overload are ignored, even
		// with a different time.
		forceTimeToLive = true;
		lifeTime = timeToLive;
		deathTagTimeStamp = Time.time;
		
		//kill the old loop and let it finish
		particleSystem.loop = false;
		particleSystem.emissionRate = 0;
		autoDestruct = true;
	}
}

//this class can handle multiple particle system connected to one node (GameObject) and check them all, then react upon death of all particles if autoDestruct is enabled
public class clAutoDestructParticleSystem : MonoBehaviour {
	
	/// <summary>
	/// These are structs, so every call indexes the array to change the stored element. A foreach
	/// would only change copies.
	/// </summary>
	public clParticleData[] particles;	//list of particles in this node
	
	public bool autoDestruct = true;	//determines if node is to be destroyed when all its particles are dead
	
	void Awake() 
	{
		//iterate the list of particles and initialize
		for(int n=0; n < particles.Length; n++)
		{
			particles[n].Init();
		}
	}
	
	//LateUpdate is called after all the object updates are handled
	void LateUpdate ()
	{
		// With an empty particle array this stays true, so the node is destroyed on its first
		// LateUpdate when autoDestruct is set.
		bool destroyNode = true;
		
		//process all particles~!
		for(int n=0; n < particles.Length; n++)
		{
			//if one of the particle systems is not processed (IE not dead yet) the node is not destroyed
			if(particles[n].Process() == true)
			{
				destroyNode = false;
			}
		}
		//if all particle system are destroyed. kill the node
		if(autoDestruct && destroyNode)
		{
			Destroy(gameObject);
		}
	}
	
	//tag the particles for destruction once they are done looping
	public void KillLoop()
	{
		//iterate all particle systems and tag each one for destruction
		for(int n=0; n < particles.Length; n++)
		{			
			particles[n].KillLoop();
		}
	}

	//tag the particles for destruction after the passed time in seconds
	public void KillLoop(float timeToLive)	
	{
		//iterate all particle systems and tag each one for destruction
		for(int n=0; n < particles.Length; n++)
		{			
			particles[n].KillLoop(timeToLive);
		}
	}
}
