using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class FoxfRunnerUnl : FoxfRunner {

	private AnimationFoxUnl animScriptUnl;
	public bool boostStateUNL;//estado de turbo a la salida de una case o boost

	private FoxChocaCon foxChoca;
	private float FOVtime;
	public bool placajeFOV;

	public bool extralife;//estado de extra life
	public bool agility;//estado de agilidad
	
	bool isGlobalMode;//estado para saber si la carrera es global o no
	scoreGlobalUNL globalScoreUNL;//script para gestionar la puntuacion en el reto global

	private Animation mComplete;//Esta variable animation es la que se usa para mostrar la imagen de la pantalla Completed

	float metersSlide;//metros en slide

	/*halos de la agilidad*/
	GameObject[] agility_halos;
	GameObject[] agility_movs;

	private bool findNext = true;
	private Vector3 nextPosition;
	private Vector3 nextNextPosition;
	
	public bool dontUpdate=true;//variable temporal para saber si updates del runner se van a ejecutar

	private bool firstTimeOrientation = true;
	private Vector3 mInitPos;
	private Quaternion mInitRot;
	private float first_speed;
	private ParticleSystem particle_emitter;

	public Transform destello;
	public bool isDestello;
	public bool exitDestello;

	public float extraSpeedBoost = 1;

	[HideInInspector]
	public float original_Gravity;

	private int currentCarril;
	private int futureCarril;
	private int carril_direction;
	private float last_distance;
	[HideInInspector]
	public bool isChangingCarril;
	[HideInInspector]
	public int carrilDir;
	public float distanceCarriles = 3f;
	public float safetyAltura;
	private bool canJumpChangeCarril;
	private float waitTime;
	private AudioSource movementSound;
	
	/// <summary>
	/// Returns the runner to its state at Start: stops every coroutine first so no running FOV or
	/// boost loop writes to speed or the camera after the reset, then restores flags, position,
	/// rotation, speed and lane.
	/// </summary>
	public override void resetScene (){
		StopAllCoroutines ();

		metersSlide = 0;
		
		/* reset sceen variables*/
		boostStateUNL = false; placajeFOV = false; extralife = false; agility = false; //Red cristal state off
		isGlobalMode=false;
		findNext = true;
		dontUpdate = true;
		firstTimeOrientation=true;
		// Reactivates the whole hierarchy before the effect objects are looked up again by tag,
		// since FindWithTag only finds active objects.
		gameObject.SetActiveRecursively(true);
		transform.position = mInitPos;
		transform.rotation = mInitRot;
		/* reset sceen variables*/
		
		/*Reset variables de control*/
		placaje=false;
		saltando=false;//establece que no se esta saltando
		isGyro=false;//establece que no hay giroscopio
		velocityJump=0f;//se establece a 0 la velocidad de saltar
		isDown=false;//se establece que no se esta agachado
		stopDesliz=false;//se establece que el disparo stopDesliz en false (luego el Update se encarga)
		isDownTime=0;//se establece a 0 los segundos del desliz
		
		placaje=false;//se establece que no se esta placado
		saltando=false;//se establece que no se esta saltando
		turbing=false;//se establece que no se esta usando la skill basica de turbo
		waitInit=0;//se establece que no se ha pasado el wait de control
		success=false;//success en false
		onceScore=false;//para que no pida el success mas de una vez
		isGlobalAvalible=false;//este booleanos determina si se continua a la pant de finish o a la de finish para un reto global
		
		isChoqueMalo1=false;//Bools que determinan si ha chocado 1 sola vez
		isChoqueMalo2=false;//Bools que determinan si ha chocado 2 veces
		isChoqueMalo3=false;//Bools que determinan si ha chocado 3 veces
		invalidateControlls=false;//invalidar controles
		invalidateLeft=false;//se invalida el movimiento a la izquierda
		invalidateRight=false;//se invalida el movimiento a la derecha
		invalidateSalto=false;//se invalida saltar
		invalidateAgacho=false;//se invalida agacho
		invalidateBoost=false;//se invalida turbo
		forceSalto=false;
		forceAgacho=false;
		forceBoost=false;
		escudo=false;
		isIman=false;
		isAcelerateField=false;
		isDeAcelerateField=false;
		isSumando=false;
		contadorAvalible=false;
		
		deslizando=false;
		corrienteAire=0;
		changeControls=false;
		grass=false;
		rugby=false;
		madera=0;
		
		saltarB=false;
		agacharseB=false;
		previousXdir=0;
		
		isMobile=false;
		isAndroid=false;
		
		isInvisibleBoostUnl=false;
		inHueco=false;
		// first_speed is captured once in Start, so every reset restarts from the same base speed,
		// however much aumentarVelocidad or plusFiveSpeed raised it during the run.
		speed = first_speed;
		
		extraSpeedBoost=1;

		currentCarril=0;
		futureCarril=0;
		isChangingCarril=false;
		// Snaps the camera straight back to minFOV because the coroutines that would have eased it
		// back were just stopped.
		cam.fieldOfView = minFOV;
		
		// A second StopAllCoroutines after the field resets; the reset itself starts no coroutine,
		// so it has the same effect as the first one.
		StopAllCoroutines();
		
		FindReferencesAndDisable();
		/*Reset variables de control*/
		
	}//end reset scene
	
	public override void Start () {
		// Initial pose and speed are recorded here and only here; resetScene depends on these
		// values, so Start must run before any reset.
		mInitPos = transform.position;
		mInitRot = transform.rotation;

		original_Gravity = gravity;
		first_speed = speed;

		FindReferencesAndDisable();
	}

	/// <summary>
	/// Caches the effect objects on first use and hides them. The particle, turbo and boost lookups
	/// have no null check, so a missing tagged object throws here; shield, magnet and controls
	/// objects are optional.
	/// </summary>
	public override void FindReferencesAndDisable(){

		destello.gameObject.active=false;

		
		if(!particle_emitter)
			particle_emitter = (ParticleSystem)GameObject.FindWithTag("polvoParticle").GetComponent(typeof(ParticleSystem));
		particle_emitter.enableEmission = false;  //poner a false el emisor de particulas

		// Halo arrays are filled only once; later calls just hide the cached objects, which also
		// works when they are already inactive and no longer findable by tag.
		if(agility_halos==null)
			agility_halos = GameObject.FindGameObjectsWithTag("AgilityHalo");
		for (int i = 0; i < agility_halos.Length; i++) 
			agility_halos[i].SetActiveRecursively(false);
		
		if(agility_movs==null)
			agility_movs = GameObject.FindGameObjectsWithTag("AgilityMove");	
		
		for (int i = 0; i < agility_movs.Length; i++) 
			agility_movs[i].SetActiveRecursively(false);


		if(!turboEffect)
			turboEffect = GameObject.FindWithTag("turboEff");	
		turboEffect.SetActiveRecursively(false);	
		
		if(!boostPart)
			boostPart = GameObject.FindWithTag("simpleBoost");
		boostPart.SetActiveRecursively(false);
		
		if(!escudoGO) escudoGO = GameObject.FindWithTag("EscudoFox");
		if(escudoGO) escudoGO.gameObject.SetActiveRecursively(false);
		
		if(!imanGO)	imanGO = GameObject.FindWithTag("ImanFox");
		if(imanGO) imanGO.gameObject.SetActiveRecursively(false);
		
		if(!controlsGO)	controlsGO = GameObject.FindWithTag("controlsChange"); 
		if(controlsGO) controlsGO.gameObject.SetActiveRecursively(false);
	}


	/// <summary>
	/// Per-run setup. dontUpdate stays true until the last line, so Update and move never run
	/// against references that are still unset.
	/// </summary>
	public override void _Start () {

		cam=(Camera)GameObject.FindWithTag("gameCam").GetComponent(typeof(Camera));
		FindReferencesAndDisable();
		
		//lee si la carrera es de tipo global o no
		GameObject gameGlobalManager = GameGlobal.GetInstance().singletonObject;//singleton que indica si estamos en modo global
		if (gameGlobalManager)
		{
			isGlobalMode=true;
			globalScoreUNL=(scoreGlobalUNL)gameGlobalManager.GetComponent(typeof(scoreGlobalUNL));					

		}
		
		/*check the mobile platform, android/ios*/
			isMobile=false;
			if(Application.platform==RuntimePlatform.IPhonePlayer)
				isMobile=true;
			if(Application.platform==RuntimePlatform.Android)
			{
				isMobile=true;
				isAndroid=true;
			}
		/*check the mobile platform, android/ios*/
		
		/*check for gyroscopy avalible*/
			isGyro=false;
			if(Input.isGyroAvailable)
				isGyro=true;
		/*check for gyroscopy avalible*/
		
		
		/*SOUND set up*/
			GameObject sound = GameObject.FindWithTag("Sounds");
			turboInSound=(AudioSource)sound.transform.Find("sTurboIn").GetComponent(typeof(AudioSource));
			turboOutSound=(AudioSource)sound.transform.Find("sTurboOut").GetComponent(typeof(AudioSource));
			turboLoopSound=(AudioSource)sound.transform.Find("sTurboLoop").GetComponent(typeof(AudioSource));
			movementSound=(AudioSource)sound.transform.Find("sMovement").GetComponent(typeof(AudioSource));
		/*SOUND set up*/
		
		dirDesliz=new Vector3(0,0,0);
		xDesliz=0;
		original_speed=speed;
		success=false;
		
		// Restores normal time in case the previous screen paused or slowed the game.
		Time.timeScale=1;
		currentNumPoint=1;
		
		isTurboAvalible = true;
		direction_ = Vector3.forward;
		
		inCurva=false;
		firstCurva=true;
		doSlerp=false;
		
		rail=transform.Find ("Rail");
		collision_node = transform.Find("Collision_Node");
		controller=(CharacterController)collision_node.GetComponent(typeof(CharacterController));
		rail.forward = direction_;
		
		controllTouches = (TouchesGestures)(GameObject.Find("ControlTactil")).GetComponent(typeof(TouchesGestures));
		
		forceSalto=false;//por si se ha saltado en superjump
		
		//Buscamos el objeto de zapatillas en el GameObject
		GameObject cont_Z = null;
		
		cont_Z = GameObject.FindGameObjectWithTag("Cont_zap");
		if(cont_Z)
		{
			//asignamos el script de picas y setamos el primer objeto
			contadorZ=(puntSprites)cont_Z.GetComponent(typeof(puntSprites));
			contadorAvalible=true;
		}
		
		animScriptUnl = (AnimationFoxUnl)GameObject.FindWithTag("FoxCollider").transform.GetComponent(typeof(AnimationFoxUnl));

		foxChoca = (FoxChocaCon)GameObject.FindWithTag("FoxCollider").transform.GetComponent(typeof(FoxChocaCon));
		
		waitTime=2.5f;
		
		dontUpdate=false;

	}//end of _Start
	
	//montar el fantasma sin triggers su los cristal rojo (boosts en unlimit)
	public override void setUpFantasma(){
		isInvisibleBoostUnl=true;
		foxChoca.EnterFantasmaUnlSound();
	}

	public override IEnumerator setDownFantasma(){
		yield return StartCoroutine(foxChoca.ExitFantasmaUnlSound());
		isInvisibleBoostUnl=false;
	}
	
	public override void setUpBoost(){
		boostStateUNL=true;

		isInvisibleBoostUnl=true;
		foxChoca.enterFantasmaUnl();
	}

	public override IEnumerator setDownBoost(){
		boostStateUNL=false;

		yield return StartCoroutine(foxChoca.exitFantasmaUnl());
		isInvisibleBoostUnl=false;
	}
	
	/// <summary>
	/// Raises speed and original_speed by 1 twice, 0.5 s apart, for +2 in total (for example 10 to
	/// 12). The two branches differ only when speed is boosted above original_speed; then both
	/// values rise by the same step and the boost gap is kept.
	/// </summary>
	public override IEnumerator plusFiveSpeed()
	{
		float plus=0;
		
		while(plus<2)
		{
			if(speed==original_speed)
			{
				speed+=1;
				original_speed=speed;
				plus+=1;
			}else{
				original_speed+=1;
				speed+=1;
				plus+=1;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}//end plusFiveSpeed
	
	/// <summary>
	/// Endless ramp: +0.3 every 1.2 s, so about +15 per minute, until the coroutine is stopped. As
	/// in plusFiveSpeed, the boost margin over original_speed is kept.
	/// </summary>
	public override IEnumerator aumentarVelocidad()
	{
		while(true)
		{
			if(speed==original_speed)
			{
				speed+=0.3f;
				original_speed=speed;
			}else{
				original_speed+=0.3f;
				speed+=0.3f;
			}
			yield return new WaitForSeconds(1.2f);
		}
	}
	
	public override void enterCorriente(float corriente){
		corrienteAire=corriente;
	}
	public override void enterCorrienteOFF(){
		corrienteAire=0;
	}
	
	public override Vector3 getDirection_(){
		return direction_;
	}

	/// <summary>
	/// Sets a sideways slide speed in [-velocidad_giro*agi, +velocidad_giro*agi]. With agility the
	/// range is doubled.
	/// </summary>
	public override void setDeslizando(){
		int agi = 1; if(agility) agi = 2;
		
		Vector3 dirAux_ = new Vector3 (0.0f, 0.0f, 0.0f); 
		if(!isMobile)
		{
			dirAux_.x = Input.GetAxis("Horizontal")  * velocidad_giro * agi;//Left-Right movement
		}else{
			accX=Input.acceleration.x;
			accY=Input.acceleration.y;
			accZ=Input.acceleration.z;
			// Tilt angle of the device around its forward axis, from the gravity vector. It is
			// tripled so that a tilt of about 19 degrees (1/3 rad) already gives full deflection,
			// then clamped to ±1.
			float angle = Mathf.Atan(accX /  Mathf.Sqrt(accY * accY + accZ * accZ));
			angle*=3;
			
			if(angle > 1)
				angle = 1;
			
			if(angle <-1)
				angle = -1;
			
			dirAux_.x = angle  * velocidad_giro * agi;
		}
		xDesliz=dirAux_.x;
		deslizando=true;
	}
	
	
	public override void ActiveGraphicEscudo(){
		escudo=true;
		if(escudoGO)
			escudoGO.gameObject.SetActiveRecursively(true);
	}
	public override void DesActiveGraphicEscudo(){
		escudo=false;
		if(escudoGO)
			escudoGO.gameObject.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Unlike the shield methods, these use imanGO and controlsGO without a null check, so they
	/// throw if the tagged object was not found.
	/// </summary>
	public override void ActivateIman(){
		imanGO.gameObject.SetActiveRecursively(true);
		isIman=true;
	}
	public override void DesActivateIman(){
		imanGO.gameObject.SetActiveRecursively(false);
		isIman=false;
	}
	
	public override void ActivateChangeControls()
	{
		controlsGO.gameObject.SetActiveRecursively(true);
	}
	public override void DesActivateChangeControls()
	{
		controlsGO.gameObject.SetActiveRecursively(false);
	}
		

	public override void Update () {

		if(dontUpdate)
			return;


		// While in tackle FOV mode the runner only falls vertically, with no forward or lateral
		// motion; move() is skipped entirely.
		if(placajeFOV){
            //se aplican los efectos de la gravedad si el jugador esta saltanto, esto hace que el efecto del grana colisione con el suelo

            //en el caso de que se aplique gravedad debe ser atravez del vector sin dar ni un paso estableciendo solo la gravedad

            velocityJump -= gravity*Time.deltaTime;//actualiza la velocidad
			controller.Move(new Vector3(0f,velocityJump,0f)*Time.deltaTime);
		}else{
			direction_ = Vector3.forward;
			direction_ *= speed;
			move();
		}
	}
	
	
	/// <summary>
	/// One frame of movement: lane change, jump and slide input, gravity, boost speed and camera
	/// state, then the CharacterController move and the facing.
	/// </summary>
	public override void move(){//aqui se modifica el movimiento del frame en cuestion


		if(waitInit<1.2f)//espera inicial antes de poder mover el personaje
			waitInit+=Time.deltaTime;
		
		int agi = 1; if(agility) agi = 2;
		
		Vector3 dirAux_ = new Vector3 (0.0f, 0.0f, 0.0f);   //crea un vector que guarda la dirección
		
		
		int xDir = 0;
		// waitTime starts at 2.5 s in _Start; lane input is ignored until it has run out.
		if(waitTime>=0)waitTime-=Time.deltaTime;
		
		// Lateral offset of the body inside the rail's local frame; lanes sit at
		// -distanceCarriles, 0 and +distanceCarriles.
		float railPos = rail.InverseTransformPoint(controller.transform.position).x;
		float distToChange = 0f;
		
		if(waitTime<=0){

			if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D) || controllTouches.GetRightPressed_())
			{
				futureCarril+=changeControls?-1:1;
				carrilDir=1;
				carril_direction=1;
				isChangingCarril=true;
				// A large sentinel so the first distance comparison never counts as overshooting.
				last_distance=1000;
				movementSound.Play();
			}
			else if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A) || controllTouches.GetLeftPressed_())
			{
				futureCarril-=changeControls?-1:1;
				carrilDir=-1;
				carril_direction=-1;
				isChangingCarril=true;
				last_distance=1000;
				movementSound.Play();
			}
		}
		
		// Keeps the target in the three lanes -1, 0 and 1; a press toward the edge while already
		// at the outer lane still starts a change, but the change ends at once because the target
		// does not move.
		if(futureCarril>1)futureCarril=1;
		if(futureCarril<-1)futureCarril=-1;
		
		float distToCurrent;
		
		if(isChangingCarril)
		{
			if(futureCarril==1)distToChange=distanceCarriles;
			if(futureCarril==0)distToChange=0;
			if(futureCarril==-1)distToChange=distanceCarriles * -1;
			
			distToCurrent=Mathf.Abs(distToChange-railPos);
			
			// If the distance to the target grows, the body went past it, so the lane change ends
			// instead of oscillating.
			if(distToCurrent>last_distance)
			{
				isChangingCarril=false;
				carrilDir=0;
				last_distance=0;
			}
			else if(distToCurrent>0.1f)
				dirAux_.x = 0.75f * (distToCurrent+1)  * velocidad_giro * carril_direction;
			else
			{
				isChangingCarril=false;
				carrilDir=0;
				last_distance=0;
			}
			// Overwrites the zero set in the branches above, so last_distance always holds this
			// frame's distance for the next comparison.
			last_distance=distToCurrent;
		}
		
		// Air current pushes sideways even outside a lane change and is subject to the
		// invalidations and the control swap below.
		dirAux_.x += corrienteAire;
		
		// During the first second of a run, or while controls are invalidated, there is no lateral
		// motion, including the air current.
		if(waitInit<1 || invalidateControlls) dirAux_.x=0; //esto es el aceleron desde que empiezas a correr hasta que llegas al fondo
		
		if(invalidateLeft && dirAux_.x<0)dirAux_.x=0;
		if(invalidateRight && dirAux_.x>0)dirAux_.x=0;
		
		if(changeControls)dirAux_.x=-dirAux_.x;
		
		dirAux_.y=0;
		dirAux_.z=0;
		// Turns the rail-local sideways vector into world space, so the lane moves follow the
		// rail's orientation.
		dirAux_ = rail.TransformDirection(dirAux_); //aqui entramos cuando hacemos el desplazamiento izquierda/derecha
		
		
		//CONTROL
		
		saltarB=false;
		agacharseB=false;
		
		if(!isMobile){
			if (Input.GetButtonDown("Fire3"))saltarB=true;//si se salta, saltarB sera falso para el salto, con la tecla de saltar
			if (Input.GetButtonDown("Fire2"))agacharseB=true;  //salto hacia abajo, ''agacharseB'' en true 
			if(Input.GetKeyDown(KeyCode.UpArrow))saltarB=true;
			if(Input.GetKeyDown(KeyCode.DownArrow))agacharseB=true;
		}else{
			if(controllTouches.GetSaltoPressed_())saltarB=true;//si se salta, saltarB sera falso para el salto
			if(controllTouches.GetSlideDownPressed_())agacharseB=true;
		}
		
		// The movement sound plays on raw input, before invalidation or the swap, so a blocked
		// press still makes the sound.
		if(saltarB)movementSound.Play();
		if(agacharseB)movementSound.Play();
		
		if(invalidateControlls){
			saltarB=false;
			agacharseB=false;
		}
		
		if(invalidateSalto)saltarB=false;
		if(invalidateAgacho)agacharseB=false;
		
		//cuando acabado el superjump activa el salto para automaticamente saltar para no perder velocidad
		if(forceSalto){
			saltarB=true;
			forceSalto=false;
		}
		
		if(forceAgacho){
			agacharseB=true;
		}
		
		//general
		bool dummy;//para intercambiar los controles
		// Swapped controls exchange jump and slide here, after the forced inputs are applied, so
		// forced actions get swapped too.
		if(changeControls){
			dummy=saltarB;
			saltarB=agacharseB;
			agacharseB=dummy;
		}
		
		//no esta agachado el controller hace un velocity.y (se empieza a caer)
		if (controller.isGrounded) {//esta tocando el suelo
			
			// On the ground safetyAltura follows the body; in the air it only ever goes down, so
			// it keeps the lowest height reached.
			safetyAltura=controller.transform.position.y;
			
			// Resets the vertical speed and then adds one frame of gravity, so the controller
			// keeps pressing into the ground and isGrounded stays true.
			velocityJump = 0f;//se establece a 0 la velocidad de salto, peta si es negativa (se acaba el salto)
			velocityJump -= gravity*Time.deltaTime;//actualiza la velocidad
			
			particle_emitter.enableEmission=true;
			
			gravity=original_Gravity;
			
			saltando=false;//establece que no se esta saltando;
			
			canJumpChangeCarril=false;
			
		}else {//no esta tocando el suelo
			
			if(safetyAltura > controller.transform.position.y)safetyAltura=controller.transform.position.y;
			
			//se aplican los efectos de la gravedad si el jugador esta saltanto, esto hace que el efecto del grana colisione con el suelo
			velocityJump -= gravity*Time.deltaTime;//actualiza la velocidad
			particle_emitter.enableEmission=false;
			
			// Once the runner is falling, a lane change can no longer start the small hop below.
			if(controller.velocity.y <0) carrilDir=0;
		}
		
		// Slide input while airborne triples gravity for a fast drop; landing restores
		// original_Gravity.
		if(agacharseB)gravity=original_Gravity*3;//se aumenta la gravedad para que la zorra caiga hacia abajo mas rapido
		
		// A lane change from the ground is a small hop: 60% of the jump speed with 1.8× gravity.
		// carrilDir*=10 leaves it non-zero but changed, so the hop does not repeat while the
		// change continues, as long as the body is still grounded this frame.
		if(carrilDir!=0 && controller.isGrounded)
		{
			velocityJump = jumpSpeed*0.60f;//hace que el personaje cambie de carril cuando salta del suelo
			
			gravity=original_Gravity*1.8f;
			// During that hop one real jump is still allowed (see below), which restores full
			// gravity and the full jump speed.
			canJumpChangeCarril=true;
			saltando=true;
			carrilDir*=10;
		}
		
		
		/*aqui se controla el DESLIZAMIENTO DE LA FOX
		 * si la zorra esta en el aire y le han forzado a slide (con superjump o endless), se activa
		 * si la zorra esta en el suelo y pulsamos el control de slide, se activa
		 * slide dura 0.7 segundos en la zorra o hasta que el escenario desactiva con el trigger de salida. 
		 */
		if(saltando && agacharseB && !isDown)//si se salta, saltarB sera falso para el salto
		{
			forceAgacho=true;
		}
		if(!saltando && controller.isGrounded && agacharseB && !isDown)//si no se salta y pulsamos agacharse, changeDeslizDOWN() de la propia zorra
		{
			forceAgacho=false;
			isDown=true;//se establece que se esta agachando
			isDownTime=0;//se establece el tiempo de agachado a 0
			stopDesliz=false;//se establece a false el control de ''disparo'' para el control de desliz
			
			changeDeslizDOWN();//realmente coge los mesh de la zorra para deslizar
			
			//le da el aviso al missionmanager del slide
			((MissionManager)GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager))).Slide();
			
			//Aumenta la cuenta de metros en slide.
			metersSlide+=speed*(2f/3f);
			
			
		}else if(!saltando && saltarB)//si se salta, saltarB sera falso
		{
			
			//le da el aviso al missionmanager del salto
			((MissionManager)GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager))).Jump();
			
			
			//Si pulsa saltar, se hace el impuslo vertical
			velocityJump = jumpSpeed;
			canJumpChangeCarril=false;
			saltando=true;
			
			isDown=false;
			changeDeslizUP();//realmente coge los mesh de la zorra para deslizar
			isDownTime=0;
		}
		
		if(saltarB && canJumpChangeCarril)//Segundo salto que solo existe si no has elegio el personaje cambiader
		{
			gravity=original_Gravity;
			velocityJump = jumpSpeed;
			canJumpChangeCarril=false;
			saltando=true;
			
			isDown=false;
			changeDeslizUP();
			isDownTime=0;
		}
		
		if(isDown)
		{
			isDownTime+=Time.deltaTime;
			// A slide lasts at most 0.7 s, or until stopDesliz is set from outside.
			if(isDownTime>0.7f || stopDesliz)
			{
				isDown=false;
				changeDeslizUP();
				isDownTime=0;
			}
		}
		
		//BOOSTSTATE
		if(isTurboAvalible)//para evitar algun bug
		{	
			if(boostStateUNL || forceBoost)//si la zorra tiene encima un cristal que es turbo, turbu empieza a ser true, forceBoost es em endless
			{
				if(!invalidateBoost)//si la zanahoria no le invalida el turbo a esta zorra, invalidatebooust es un parametro que es independiente de turbing y depende de la zanahoria, invalida los cristales verdes
				{
					// Effects and sounds start only on the first boosted frame; speed is set again
					// every frame from original_speed, so speed-ups during a boost carry over. For
					// example, original 10 with extraSpeedBoost 1 gives 17.
					if(!turbing)//esto es para evitar estar haciendo a cada frame que tenga el turbo actualizaciones, es control solo el que aparezca el turbo la primera vez, luego no hara nada
					{
						if(boostPart)
						{
							boostPart.SetActiveRecursively(true);
							turboEffect.SetActiveRecursively(true);
						}
						turboInSound.Play();//suena el sonido de accionamiento del turbo
						turboLoopSound.Play();//este es el sonido del turbo
					}
					turbing=true;
					speed = original_speed * 1.7f * extraSpeedBoost;//aqui se aumenta la velocidad
					
						// Started every boosted frame; the isAcelerateField flag makes the extra
						// copies return at once.
						StartCoroutine(acelerateField()); //esto es que si no le ha pillado la carrera de placaje, solo acelera el mapa.
				}else{  //si le invalidan el turbo 
					if(turbing) //si le ha invalidado el turbo y antes estaba turbeando, esto despacta los efectos del turbo basico y te devuelve a velocidad normal
					{
						if(boostPart)
						{
							boostPart.SetActiveRecursively(false);
							turboEffect.SetActiveRecursively(false);
						}
						
						turboLoopSound.Stop();//stop turbo loop
						turboOutSound.Play();//play sonido de turbo desactivado
					}
					turbing=false;//establece que no se esta haciendo basicTurbo
					StartCoroutine(decelerateField());
					isSumando=false;
					// Boost speed falls off at 10 units per second, and only on the ground and
					// outside a slide; in the air or in a slide speed drops straight to
					// original_speed.
					if(speed>original_speed && !saltando && !isDown)//si ha acabado el boostinvalidate y pierdes la velocidad de basic turbo
						speed-=Time.deltaTime*10;
					else
						speed=original_speed;
				}
			}else{ //si no te ha dado el cristal verde
				if(turbing)//primera ejecucion, esto es para salir del turbo, stop sonido loop y te pone en play sonido de salida
				{
					if(boostPart)
					{
						boostPart.SetActiveRecursively(false);
						turboEffect.SetActiveRecursively(false);
					}
					
					turboLoopSound.Stop();
					turboOutSound.Play();
				}
				turbing=false;//establece que no se esta haciendo basicTurbo
				
				StartCoroutine(decelerateField());

				isSumando=false;
				if(speed>original_speed && !saltando && !isDown)//si ha acabado el boostinvalidate y pierdes la velocidad de basic turbo
					speed-=Time.deltaTime*10;
				else//si no estabas turbeando, establece la velocidad a la minima
					speed=original_speed;
			}
		}else if(placaje) //entra en el placaje, tu velocidad sera la minimal igualmente, simplemente no tienes efecto visual como tal del turbo
			StartCoroutine(decelerateField());//se establece la velocidad a la minima
		
		
		//CONTROL
		
		rail.position=collision_node.position; //movemos el rail a la posicion del collision_node, es el objeto que lleva el collider de la zorra
		Vector3 v;//vector de velocidad
		v = controller.velocity;//la velocidad del controller

		Vector3 railLocal = rail.localPosition;
		railLocal.z=0;//ponemos el rail a z=0 en espacio local
		railLocal.y=0;
		rail.localPosition = railLocal;
		
		Vector3 tmp_movement ;
		if(!deslizando)tmp_movement = dirAux_ + direction_;//generamos un vector con el desplazamiento izq/der + y por vector de direccion
		else tmp_movement = dirDesliz + direction_;
        
		tmp_movement.y+=velocityJump;
		
		// When not jumping, a downward speed is forced so the controller stays on slopes and
		// steps.
		if(!saltando)
			if(tmp_movement.y>=0)
				tmp_movement.y=-0.4f;//si no estamos saltando, se fuerza una pequeña velocidad hacia abajo
		
		// A tackle freezes all motion this frame and makes the runner a ghost.
		if(placaje){
			foxChoca.EnterFantasma_Placaje();//se mete el fantasma
			tmp_movement.x=0;//se deja sin movimiento
			tmp_movement.z=0;
			tmp_movement.y=0;
			velocityJump=0;
		}
			
		controller.Move(tmp_movement* Time.deltaTime);//movemos la zorra
        v = controller.velocity;

        v.y = 0;
		
		// At the start the body turns toward its actual velocity until it is within 10 degrees,
		// then follows the horizontal velocity more quickly.
		if (firstTimeOrientation)
		{
			collision_node.rotation = Quaternion.Slerp(collision_node.rotation, Quaternion.FromToRotation(Vector3.forward, controller.velocity), 4*Time.deltaTime);		
			if(Quaternion.Angle(collision_node.rotation, Quaternion.FromToRotation(Vector3.forward, controller.velocity)) < 10)
				firstTimeOrientation = false;
		}
		else
			if(deslizando){
				collision_node.forward=dirAux_ + direction_;
			}else{
				collision_node.rotation = Quaternion.Slerp(collision_node.rotation, Quaternion.FromToRotation(Vector3.forward, v), 10*Time.deltaTime);
			}

		
		previousXdir= dirAux_.x;
	}//end move
	
	/// <summary>
	/// Waits for the turbo start sound to finish, then starts the loop only if the boost is still
	/// active.
	/// </summary>
	public override IEnumerator waitToPlayLoop(){
		
		while(turboInSound.isPlaying)
		{
			yield return null;
		}
		if(turbing)
			turboLoopSound.Play();
	}
	
	public override void move_railCamera () {}//no hace nada
	
	
	//devuelve el numero con un numero especifico de caracteres
	public override string number_zeros(System.Object number,int length)
	{
		string res = string.Empty+number;//plus empty string is parse object number to string, then plus int or string or float is string result
		while(res.Length<length)
			res = "0"+res;
		
		return res;
	}//end number to strings
	
	//coge la distancia entre point actual y el siguiente
	public override float getDistance(){
		Vector3 inicio = points.transform.Find("point"+number_zeros(currentNumPoint,3)).position;//se crea el vector de inicio
		Vector3 fin = points.transform.Find("point"+number_zeros(currentNumPoint+1,3)).position;//se crea el vector de fin
		
		return (fin-inicio).magnitude;
	}
	
	public override IEnumerator writeScores(){
		if(success && !onceScore){
			onceScore=true;
		}
		return null;
	}
	
	public override void changeDeslizUP (){
		if(!isInvisibleBoostUnl)
			//evita la colision entre 8 y 21 inutl
			Physics.IgnoreLayerCollision(8,21,false);//se deshabilitan las colisiones del prota y del power up
		
	}
	//change fox mesh to collision
	public override void changeDeslizDOWN(){		
		// No slide collision change during a tackle.
		if(placaje)
			return;
		
		//evita la colision entre 8 y 21 inutl
		Physics.IgnoreLayerCollision(8,21,true);//se deshabilitan las colisiones del prota y del power up
		
	}
	
	public override IEnumerator acelerateField_extraLife(){

		// Widens the camera until it reaches 20 at 6 per second, then sets exactly 20.
		while(cam.fieldOfView<20){
			cam.fieldOfView+=Time.deltaTime*6;
			yield return null;
		}
		cam.fieldOfView=20;
	}

	public override IEnumerator acelerateField(){
		
		// During a tackle, after 1 s this switches the runner to tackle FOV mode (falling only)
		// instead of changing the FOV.
		if(placaje)
		{
			FOVtime=1;
			while(FOVtime>0)
			{
				FOVtime-=Time.deltaTime;
				yield return null;
			}
			velocityJump=0;
			
			placajeFOV=true;
			yield break;
		}
		
		// isAcelerateField and isDeAcelerateField are both set while either zoom runs, so the two
		// coroutines lock each other out and only one zoom runs at a time.
		if(isAcelerateField)yield break;
		
		isAcelerateField=true;
		isDeAcelerateField=true;
		while(cam.fieldOfView < maxFOV){
			// Stops zooming at once when the boost ends, so decelerateField can take over.
			if(!boostStateUNL && !forceBoost){break;}
				cam.fieldOfView+=20*Time.deltaTime;

				animScriptUnl.pitch+=Time.deltaTime*0.3f;

				yield return null;
		}
		isAcelerateField=false;
		isDeAcelerateField=false;
	}
	
	
	public override IEnumerator decelerateField(){
		
		if(placaje)
		{
			FOVtime=1;
			while(FOVtime>0)
			{
				FOVtime-=Time.deltaTime;
				yield return null;
			}
			velocityJump=0;
			
			placajeFOV=true;
			yield break;
		}
		
		if(isDeAcelerateField) yield break;
		
		isDeAcelerateField=true;
		isAcelerateField=true;
		
		// After an extra life the FOV only grows back up to minFOV; pitch is not touched on this
		// path.
		if(extralife){
			while(cam.fieldOfView < minFOV){
				cam.fieldOfView+=Time.deltaTime*20;
				yield return null;
			}
			cam.fieldOfView=minFOV;
			extralife=false;
			isDeAcelerateField=false;
			isAcelerateField=false;
			yield break;
		}
		
		// Zooms back at 20 per second and lowers the animation pitch, then sets both exactly to
		// the resting values.
		while(cam.fieldOfView > minFOV){
			cam.fieldOfView-=Time.deltaTime*20;

			animScriptUnl.pitch-=Time.deltaTime*0.3f;

			yield return null;
		}
		cam.fieldOfView=minFOV;

		animScriptUnl.pitch =1;

		isDeAcelerateField=false;
		isAcelerateField=false;
	}
	
	/// <summary>
	/// Presses jump for a single frame, 0.1 s from now.
	/// </summary>
	public override IEnumerator retrasoSalto(){
		yield return new WaitForSeconds(0.1f);
		forceSalto=true;
		yield return null;
		forceSalto=false;
	}
	



	
	//no hace nada esta funcion
	public override void seeCompletedlogo()//mostrar la imagen de running completed
	{}
	
	public override void activateAgility(){
		for (int i = 0; i < agility_halos.Length; i++) 
			agility_halos[i].SetActiveRecursively(true);
	} 
	
	public override void DesactivateAgility(){
		for (int i = 0; i < agility_halos.Length; i++) 
			agility_halos[i].SetActiveRecursively(false);
		
		for (int i = 0; i < agility_movs.Length; i++) 
			agility_movs[i].SetActiveRecursively(false);
	} 
	
	public override IEnumerator ShowDestello(){//corutina ejecutada por la clase escudo que gestiona el aura roja que aparece en los pies de la zorra 
	// cuando esta cargado el cristal rojo

		if(isDestello){//si ya esta iniciado el efecto recibe peticion otra vez, este valor se pone true, para indicar que se ha pedido
			exitDestello=true;
			yield return null;
		}		

		isDestello=true;//se pone is destello a true
		exitDestello=false;
		destello.localScale = new Vector3(0.001f,0.001f,0.001f);//escala del destello en mundo
		destello.gameObject.active=true;//se activa el gameobject del aura destello
		// Each frame moves the scale 15*deltaTime of the way to 3, so the 2.5 cut-off comes within
		// a fraction of a second.
		while(!exitDestello && destello.localScale.x < 2.5f)//a la velocidad que puede hacer el interpolado
		{
			destello.localScale = Vector3.Lerp(destello.localScale, new Vector3(3,3,3), Time.deltaTime*15);//interpola la aria a ese tiempo del frame

		///ese tiempo se multiplica por 15 escalando el destello a 3 3 3 pix en un segundo
			yield return null;
		}
		
		// The aborted run leaves without hiding the aura, because the newer call now owns it.
		if(exitDestello)yield break;//aqui se indica salir en el caso de alguna interrumpcion, nueva llamada
		
		destello.localScale = new Vector3(0.001f,0.001f,0.001f);//reduce esacla a casi 0
		destello.gameObject.active=false;//desactiva el gameobject de destello u oculta la imagen
		isDestello=false;//declara que ya no esta activa la pa
	}//end ShowDestello


}//end class FoxfRunnerUnl
