/*
 * Drives the fox mesh's Animation component and its footstep, jump, slide and scare sounds from
 * the state of the FoxfRunnerUnl runner. Start caches the starting pose, finds the mesh tagged
 * FoxMalla, sets wrap modes and idles on loop_cortar. _Start must run before Update does anything,
 * because it finds the runner, its CharacterController and the audio sources, then clears
 * dontUpdate. Update then crossfades one clip per frame, chosen by a fixed priority of runner
 * flags. ScareAnim blends a partial layer-2 clip over that, and resetScene restores pose and flags
 * so _Start is needed again.
 */
using UnityEngine;
using System.Collections;

public class AnimationFoxUnl : MonoBehaviour {
	 
	private Animation animationTarget;
	
	private GameObject foxMalla;
	private Transform foxRunnerNode;
	private FoxfRunnerUnl foxRunner;
	private CharacterController controller;
	
	private AudioSource pisadasTierra;
	private AudioSource jumpS;
	/// <summary>
	/// Set on the first airborne frame of a jump so the jump sound plays once per jump; cleared
	/// whenever the controller is grounded.
	/// </summary>
	private bool oncejump = false;
	
	/// <summary>
	/// Lets the slide sound start once per slide; cleared on any frame the runner is not down.
	/// </summary>
	private bool oncedesliz = false;
	
	private AudioSource jumpVoiceS;
	
	private AudioSource deslizS;
	
	private AudioSource ouchS;
	private bool ouchOne = false;
	
	private int scene = 0;
	
	public float pitch = 1;
	
	/// <summary>
	/// 0 means the Caer clip has not been started for the current fall; 1 stops it from being
	/// re-crossfaded every frame. It resets to 0 on the ground or while rising in a jump.
	/// </summary>
	private int caer_state = 0;
	
	/// <summary>
	/// Update returns early while this is true, since foxRunner, controller and the audio sources
	/// are only assigned in _Start.
	/// </summary>
	private bool dontUpdate = true;
	
	private Vector3 mInitPos;
	private Quaternion mInitRot;
	
	public bool isReady;
	private bool isScaring;
	
	public Transform scareTransform;
	public AudioSource scareS;
	public AudioSource scareS2;
	
	public virtual void resetScene() {
		
		oncejump = false;
		oncedesliz = false;
		ouchOne = false;
		scene = 0;
		pitch = 1;
		dontUpdate = true;
		transform.position = mInitPos;
		transform.rotation = mInitRot;
		
		// A scare stopped here (or with the crow that runs it) never clears its flag, so it is
		// cleared here or no scare would start again; Start's Stop turns the scare layer off.
		StopAllCoroutines();
		isScaring = false;
		Start();
	}
	
	/// <summary>
	/// Fades the overlay weight in at 5 per second (about 0.2 s), holds it for 1 s, then fades it
	/// out. Each loop exits on the same down/placajeFOV check, so a single such frame runs straight
	/// through to weight 0 and clears isScaring.
	/// </summary>
	public virtual IEnumerator ScareAnim() {
		if(foxRunner.isDown || foxRunner.placajeFOV) yield break;
		if(isScaring) yield break;
		
		isScaring = true;
		if(!scareS.isPlaying && !scareS2.isPlaying) {
			// Random.value below 0.75 plays scareS (about 75% of scares); otherwise scareS2 plays.
			// Neither starts if either is already playing.
			if(!(Random.value >= .75f)) {
				scareS.Play();
			} else {
				scareS2.Play();
			}
		
		}
		
		AnimationState mAnimState = animationTarget["Scare_2layer"];
		
		// Limits this clip to scareTransform and its children, so the base-layer run animation
		// keeps driving the rest of the body.
		mAnimState.AddMixingTransform(scareTransform);
		animationTarget.Play("Scare_2layer");
		// Starts the weight at 0 so the overlay fades in instead of popping to full strength.
		mAnimState.weight = 0;
		mAnimState.enabled = true;
		
		while(mAnimState.weight < 1) {
			if(foxRunner.isDown || foxRunner.placajeFOV) {
				break;
			}
			mAnimState.weight += Time.deltaTime * 5;
			yield return null;
		}
		mAnimState.weight = 1;
		
		//hold faced animation
		float mTime = 1;
		while(mTime > 0) {
			if(foxRunner.isDown || foxRunner.placajeFOV) {
				break;
			}
			mTime -= Time.deltaTime;
			yield return null;
		}
		
		while(mAnimState.weight > 0) {
			if(foxRunner.isDown || foxRunner.placajeFOV) {
				break;
			}
			mAnimState.weight -= Time.deltaTime * 5;
			yield return null;
		}
		mAnimState.weight = 0;
		mAnimState.enabled = false;
		isScaring = false;
	}
	
	public virtual void Start () {
		
		mInitPos = transform.position;
		mInitRot = transform.rotation;
		
		foxMalla = GameObject.FindWithTag("FoxMalla");
		animationTarget = (Animation) foxMalla.GetComponent(typeof(Animation));
		animationTarget.Stop();
		
		animationTarget["desliz"].wrapMode  = WrapMode.Loop;
		animationTarget["salto"].wrapMode = WrapMode.ClampForever;
		animationTarget["Crash"].wrapMode = WrapMode.ClampForever;
		animationTarget["Caer"].wrapMode  = WrapMode.ClampForever;
		
		animationTarget["malo3_golpe_fix"].wrapMode	= WrapMode.ClampForever;
		animationTarget["malo2_golpe"].wrapMode	= WrapMode.ClampForever;
		animationTarget["malo1_golpeb"].wrapMode	= WrapMode.ClampForever;
		
		animationTarget["toRight"].wrapMode 	= WrapMode.ClampForever;
		animationTarget["toLeft"].wrapMode 	= WrapMode.ClampForever;
		
		animationTarget["pre_cortar"].wrapMode = WrapMode.Once;
		
		animationTarget.CrossFade("loop_cortar", 0.2f);
		
		// Layer 2 sits above the default layer's clips, so its weight blends over whatever Update
		// is playing.
		animationTarget["Scare_2layer"].layer = 2;
		animationTarget["Scare_2layer"].wrapMode = WrapMode.Loop;
	}
	
	/// <summary>
	/// isReady stays false until mirar reaches 99% of its length, plus another 0.1 s.
	/// </summary>
	public virtual IEnumerator _PreStart() {
		isReady = false;
		animationTarget["mirar"].wrapMode = WrapMode.ClampForever;
		animationTarget.CrossFade("mirar", 0.2f);
		
		while(animationTarget["mirar"].normalizedTime < 0.99f) yield return null;
		yield return new WaitForSeconds(0.1f);
		isReady = true;
	}
	
	/// <summary>
	/// Plays alegre once and returns to the loop_cortar idle at 90% of the clip, so the blend
	/// overlaps its end.
	/// </summary>
	public virtual IEnumerator _Contento(){
		animationTarget["alegre"].wrapMode = WrapMode.Once;
		animationTarget.CrossFade("alegre", 0.2f);

		while(animationTarget["alegre"].normalizedTime < 0.9f) yield return null;

		animationTarget.CrossFade("loop_cortar", 0.2f);
	} 
	
	public virtual void _Start () {
		
		scene = 1;
		
		pisadasTierra 	= (AudioSource) transform.Find("pisadaTierraSound").GetComponent(typeof(AudioSource));
		jumpS 		= (AudioSource) transform.Find("jumpSound").GetComponent(typeof(AudioSource));
		jumpVoiceS 		= (AudioSource) transform.Find("jumpVoiceSound").GetComponent(typeof(AudioSource));
		deslizS 		= (AudioSource) transform.Find("deslizSound").GetComponent(typeof(AudioSource));
		
		deslizS.Play();
		
		foxMalla = GameObject.FindWithTag("FoxMalla");
		animationTarget = (Animation) foxMalla.GetComponent(typeof(Animation));
		
		foxRunnerNode = GameObject.FindWithTag("FoxTag").transform;
		foxRunner = (FoxfRunnerUnl) foxRunnerNode.GetComponent(typeof(FoxfRunnerUnl));
		controller = (CharacterController) foxRunnerNode.Find("Collision_Node").GetComponent(typeof(CharacterController));
		
		animationTarget["desliz"].wrapMode  = WrapMode.Loop;
		animationTarget["salto"].wrapMode = WrapMode.ClampForever;
		
		animationTarget["malo3_golpe_fix"].wrapMode	= WrapMode.ClampForever;
		animationTarget["malo2_golpe"].wrapMode	= WrapMode.ClampForever;
		animationTarget["malo1_golpeb"].wrapMode	= WrapMode.ClampForever;
		
		animationTarget["Caer"].wrapMode  = WrapMode.ClampForever;
		animationTarget["toRight"].wrapMode = WrapMode.ClampForever;
		animationTarget["toLeft"].wrapMode 	= WrapMode.ClampForever;
		
		animationTarget.CrossFade("corre", 0.2f);
		
		dontUpdate = false;

	}
	
	
	// Update is called once per frame
	public virtual void Update () {
		
		
		if(dontUpdate) return;
		
		setPitch();
		
		// Branch order is the priority: placajeFOV, then placaje, then the three malo hits in
		// order 3, 2, 1. Only when none is set do the slide, lane, run and jump states apply.
		if(foxRunner.placajeFOV) {
			
			animationTarget.CrossFade("Crash", 0.2f);
			
		}else if(foxRunner.placaje) {
			
			animationTarget["pre_crash"].wrapMode = WrapMode.ClampForever;
			
			animationTarget.CrossFade("pre_crash", 0.2f);
		}else if(foxRunner.isChoqueMalo3){
			
			// The faster clip and 0.02 s crossfade make the hit reaction take over almost
			// immediately.
			animationTarget["malo3_golpe_fix"].speed = 1.8f;
			animationTarget.CrossFade("malo3_golpe_fix", 0.02f);
			stopSuelo();
		}else if(foxRunner.isChoqueMalo2){
			
			animationTarget["malo2_golpe"].speed = 1.8f;
			animationTarget.CrossFade("malo2_golpe", 0.02f);
			stopSuelo();
		}else if(foxRunner.isChoqueMalo1){
			
			animationTarget["malo1_golpeb"].speed = 1.8f;
			animationTarget.CrossFade("malo1_golpeb", 0.02f);
			stopSuelo();
		}else if(foxRunner.placaje) {
			
			stopSuelo();
		}else {
			
			if(!foxRunner.isDown) oncedesliz = false;
			
			if (foxRunner.isDown)
			{	
				animationTarget["desliz"].speed = 2.0f;
				
				animationTarget.CrossFade("desliz", 0.1f );

				stopSuelo();
				
				if(!oncedesliz) {
					oncedesliz = true;
					deslizS.Play();
				}
				
			}else if(!foxRunner.isDown) {
				
				// Rewinds both lane-change clips while no change is under way, so the next change
				// plays from frame 0.
				if(!foxRunner.isChangingCarril) {
					//reset carril stuff
					animationTarget["toRight"].time = 0;
					animationTarget["toLeft"].time = 0;
					
				}
				
				string animName = "";
				
				if(foxRunner.carrilDir == foxRunner.LEFT) {
					animName = "toLeft";
					// The lane clip plays only while not rising. Otherwise 0 is written back to
					// the runner's carrilDir, so from the next frame the jump and fall branches
					// run instead.
					if(controller.velocity.y <= 0) {
						animationTarget[animName].wrapMode = WrapMode.ClampForever;
						animationTarget[animName].speed = 1.0f;
						animationTarget.CrossFade(animName, 0.1f);
					} else {
						foxRunner.carrilDir = 0;
					}
				}else if(foxRunner.carrilDir == foxRunner.RIGHT) {
					animName = "toRight";
					if(controller.velocity.y <= 0) {
						animationTarget[animName].wrapMode = WrapMode.ClampForever;
						animationTarget[animName].speed = 1.0f;
						animationTarget.CrossFade(animName, 0.1f);
					} else {
						foxRunner.carrilDir = 0;
					}
				}else if(controller.isGrounded) {
					oncejump = false;
					caer_state = 0;
					
					animationTarget["corre"].speed = 1.5f;
					animationTarget.CrossFade("corre", 0.2f);
					
					// Footsteps sound only at normal time scale; when paused or slowed they are
					// stopped.
					if(Time.timeScale == 1) playSuelo();
					else stopSuelo();
					
				}else if (foxRunner.saltando) {
					
					// While rising the salto clip plays; once falling, Caer is crossfaded a single
					// time per fall through caer_state.
					if (controller.velocity.y >= 0) {
						
						animationTarget["salto"].speed = 1.0f;
						animationTarget.CrossFade("salto", 0.1f);
						caer_state = 0;
					}else {
						
						if (caer_state == 0) {
							
							animationTarget["Caer"].speed = 1.0f;
							animationTarget.CrossFade("Caer", 0.2f);
							
							caer_state  = 1;
						}
					}
					
					stopSuelo();
					
					if(oncejump  == false){
						oncejump = true;
						
						//jump sound check
						if(!foxRunner.isChangingCarril){
							// About 75% of jumps play the voice and the rest the plain jump sound;
							// none plays for jumps made while changing lane.
							if(Random.value <= .75f) jumpVoiceS.Play();
							else jumpS.Play();
						}							
					}
					
				}else if(!controller.isGrounded) {
					if(caer_state == 0) {
						animationTarget["Caer"].speed = 1.0f;
						animationTarget.CrossFade("Caer", 0.2f);
						
						caer_state  = 1;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The isPlaying check keeps the looping footstep source from restarting from its beginning
	/// every frame.
	/// </summary>
	public virtual void playSuelo() {
		if(!pisadasTierra.isPlaying) pisadasTierra.Play();
	}
	
	public virtual void stopSuelo() {
		if(pisadasTierra.isPlaying) pisadasTierra.Stop();
	}
	
	public virtual void setPitch() {
		pisadasTierra.pitch = pitch;
	}
}
