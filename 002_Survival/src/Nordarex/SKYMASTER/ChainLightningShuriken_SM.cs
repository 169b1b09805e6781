/*
 * Drives a particle lightning effect toward one or more targets. Start fills a one-slot target
 * array with the assigned target, or with the object itself when none is set, and sizes a particle
 * buffer from the emitter. Each frame, while not a parent and below max_depth, it may retarget to
 * a random "Clay"-tagged object nearby and then sends "n_all_hit" to the first target in range. It
 * also drops duplicated entries from the target array. Once the emitter holds at least 1024 live
 * particles, it tilts the object by a random angle and writes the particles back.
 */
using UnityEngine;

namespace Nordarex.SKYMASTER {
public class ChainLightningShuriken_SM : MonoBehaviour {
	
	public Transform	target;

	/// <summary>
	/// Target list: Start gives it exactly one slot, and Update may replace it with a shorter array
	/// when duplicates are removed.
	/// </summary>
	private GameObject[]	target1;

	public int	zigs = 100;
	public float	speed = 1f;
	public float	scale = 1f;
	public Light startLight;
	public Light endLight;
	private PerlinSKYMASTER noise;
	/// <summary>
	/// Assigned only when zigs &gt; 0, so zero zigs leaves this at 0 instead of dividing by zero.
	/// </summary>
	private float oneOverZigs;

	private ParticleSystem.Particle[] particles;
	
	private ParticleSystem Emitter;
	public bool Energized = true;
	
	public bool is_parent = true;
	
	public int 	current_depth = 0;
	public int 	max_depth = 10;
	
	private int current_target_count = 0;

	public int 	max_target_count = 20;
	 
	public bool Random_target = true;
	
	public float Affect_dist = 20f;
	
	private float Time_count = 0;
	public float Change_target_delay = 5;
	
	public float Particle_energy = 5f;

	public int optimize_factor = 3;

	// Use this for initialization
	void Start () {
		
		is_parent = false;
		
		if(target){
		
		target1 = new GameObject[1];
		target1[0] = target.gameObject;
	     }
		else {
			target1 = new GameObject[1];
			target1[0] = gameObject;
		}
		
		// Resets the saved upgrade level whenever the scene at build index 0 is the one loaded.
		if(Application.loadedLevel == 0){
			PlayerPrefs.SetInt("CurrentUpgradeLevel" , 0) ;	
		}
		
		noise = new PerlinSKYMASTER();
		if(zigs>0)
			oneOverZigs = 1f / (float)zigs;
		GameObject tempObj = new GameObject( "tempTarget", typeof(Transform) );
		
		Emitter = (ParticleSystem)GetComponent<ParticleSystem>() ;
		
		if(Emitter != null){
			// Sized to the emitter's maxParticles so GetParticles can copy every live particle
			// into it.
			particles = new ParticleSystem.Particle[ Emitter.main.maxParticles ];
		}
	}

	// Update is called once per frame
	void Update () {
	
		if(!is_parent){
		 Emitter = (ParticleSystem)GetComponent<ParticleSystem>() ;
		
		if(Emitter != null){
		
		 if(current_depth < max_depth){	 
		
		 // Random.value > 0.95 passes on roughly one frame in twenty, so retargeting is
		 // occasional, not per frame.
		 if( (Random.value>0.95f) && Random_target){
			GameObject[] AllEnemies ;
			AllEnemies = GameObject.FindGameObjectsWithTag("Clay");
			
			// The integer Random.Range excludes its upper bound; with no tagged objects idx is 0
			// and the Length check below short-circuits before indexing.
			int idx = Random.Range(0, AllEnemies.Length) ;
			
			if( AllEnemies.Length > 0 && AllEnemies[idx] && 
				(Vector3.Distance(transform.position , AllEnemies[idx].transform.position) < Affect_dist * 3f)){
				if( AllEnemies[idx].transform.childCount > 0){
					target1[0] = AllEnemies[idx].transform.GetChild(0).gameObject;
				}else {
					target1[0] = AllEnemies[idx];
				}
			}
		}
		} 

			if(target1[0] != null){
		
		for(int kk = 0; kk < target1.Length; kk++ ){

      	 // The range grows with the index; slot 0 uses the same range as slot 1.
      	 if((Vector3.Distance(target1[kk].transform.position , transform.position) < Affect_dist*Mathf.Max(kk, 1)) && (!is_parent) ){	
			
			if(target1 != null){
				
				if(target1[0] != null)
					target1[kk].gameObject.SendMessage("n_all_hit"  , SendMessageOptions.DontRequireReceiver);
			}
			// Stops at the first target in range, so at most one target receives the message per
			// frame.
			break;
 		}
		
	}

			if(target1[0] != null && target1[0].transform != null){
				
					for(int kk = 0; kk < target1.Length; kk++ ){
		for(int kk2 = 0; kk2 < target1.Length; kk2++ ){
			if(kk == kk2) continue;
			
			if( 1 >  (1  - 1/Mathf.Abs( (int)((Vector3.Distance(target1[kk].transform.position , transform.position) ) 
					- ((int)Vector3.Distance(target1[kk2].transform.position , transform.position) )))))
			if( (Mathf.Abs( (int)((Vector3.Distance(target1[kk].transform.position , transform.position) ) 
					- ((int)Vector3.Distance(target1[kk2].transform.position , transform.position) )))
					< 3 ) ){
					   
						Debug.Log("ERROR: Set transform > " + target1[kk2].name);
			}
		}
					}
		}

		
		if(target1.Length == 0) target1 = new GameObject[1];
		Debug.Log("TARGETA: Set transform > " + target1 + " : " + target1[0]);
		}else{ Debug.Log("TARGETB: Set transform > " + target1); }
		
		// Each ordered pair of equal non-null entries lowers count by one, e.g. [A, A, B] gives 3
		// - 2 = 1.
		int count = target1.Length;
		for(int kk = 0; kk < target1.Length; kk++){
		for(int kk2 = 0; kk2 < target1.Length; kk2++){
		if(target1[kk] && target1[kk2] && (kk != kk2) && target1[kk] == target1[kk2])
			count--;
		}
		}
		
		if(target1.Length!= count) {
			GameObject[] NewT = new GameObject[count];
			count = 0;
			// Keeps only entries with no equal partner, so [A, A, B] becomes [B]; null entries are
			// kept because they never match.
			for(int kk = 0; kk < target1.Length; kk++){
				bool found = false;
				if(target1[kk])
				for(int kk2 = 0; kk2 < target1.Length; kk2++){
					if(target1[kk] && target1[kk2] && (kk != kk2) && target1[kk] == target1[kk2]){
						found = true;
					break;
					}
				}
				if(!found){
				NewT[count] = target1[kk];
				count++;
				}
			}
			target1 = NewT;
			
		}
		} 
		
		  Debug.Log ("Electric range limit"+ 
		 (Emitter.main.startLifetime.constant >= 1)
		 + " " +  Emitter.GetParticles(particles) );
		 
		 if(Emitter.GetParticles(particles) >= 1024){
			 Emitter.GetParticles(particles);
			// Distance to the first target becomes the z part of the rotation axis.
			float amount = Vector3.Distance(transform.position , target1[0].transform.position);
			if(is_parent){
			   
			   Vector3 newRotation = Random.insideUnitSphere * Emitter.main.startLifetime.constant;
				   newRotation = new Vector3(0,0, amount/2);
				
				Vector2 zz =  new Vector2(Random.Range(-40,40) , Random.Range(-40,40));
				newRotation += new Vector3(zz.x , 0,zz.y);
			 
				// Axis is (jitter -40..40, 0, amount/2) normalised; e.g. amount 10 and zero jitter
				// gives the z axis, turned by an integer 1 to 89 degrees.
				transform.rotation = Quaternion.AngleAxis(Random.Range(1,90), newRotation.normalized) * transform.rotation;
				
				} else  
				
				{
					Vector3 newRotation = (target1[0].transform.position - transform.position);
				   newRotation = new Vector3(0,0, amount/2);
				
				Vector2 zz =  new Vector2(Random.Range(-40,40) , Random.Range(-40,40));
				newRotation += new Vector3(zz.x , 0,zz.y);
			 
			 	transform.rotation = Quaternion.AngleAxis(Random.Range(1,90), newRotation.normalized) * transform.rotation;
				
				}
			}
			
		 	// Writes back all live particles from the buffer.
		 	Emitter.SetParticles(particles, Emitter.GetParticles(particles));
		 }
		
		// Accumulates a hundredth of elapsed time, e.g. one second adds 0.01.
		Time_count +=Time.deltaTime/100;
	}

}
} //end of namespace
