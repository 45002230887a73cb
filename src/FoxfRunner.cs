/*
 * Declares the abstract runner component, which holds the runner's shared state and names every
 * runner method without giving any body. Inspector values set the motion; the example scene uses
 * speed 12, gravity 40, jumpSpeed 13 and velocidad_giro 4, and a field of view between minFOV 60
 * and maxFOV 75, with the camera starting at 60. The hidden public fields are flags, timers and
 * scene references that other components read and set directly. Their meaning therefore depends on
 * the subclass and on those callers. The engine hooks and the coroutine-style members are all
 * abstract, so the concrete runner decides their order and effects.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the runner (FoxfRunnerUnl): the runner state that the runner itself and the power-ups,
/// obstacles, cameras and HUD read and write, and the runner's methods, which FoxfRunnerUnl gives.
/// The first six fields are inspector values.
/// </summary>
[System.Serializable]
public abstract class FoxfRunner : MonoBehaviour {

	/// <summary>
	/// The example program reads this once a second for its speed column, so a subclass that
	/// changes it during turbo or speed pieces shows up there directly.
	/// </summary>
	public float speed;//velocidad hacia delante
	public float gravity;
	public float jumpSpeed;//impulso vertical del salto
	public float velocidad_giro;//velocidad lateral
	public float minFOV;//campo de vision en reposo
	public float maxFOV;//campo de vision con turbo

	// Lane directions, as carrilDir takes them.
	public readonly int LEFT = -1;
	public readonly int RIGHT = 1;

	/// <summary>
	/// HideInInspector only hides these fields in the editor. Because they are public they stay
	/// serialized, so values stored in a scene or prefab still load into them.
	/// </summary>
	[HideInInspector] public float original_speed;//velocidad sin turbo
	[HideInInspector] public float velocityJump;
	[HideInInspector] public Vector3 direction_;
	[HideInInspector] public Vector3 dirDesliz;
	[HideInInspector] public float xDesliz;
	[HideInInspector] public float corrienteAire;
	[HideInInspector] public float previousXdir;
	[HideInInspector] public float accX;
	[HideInInspector] public float accY;
	[HideInInspector] public float accZ;
	[HideInInspector] public float isDownTime;
	[HideInInspector] public float waitInit;
	[HideInInspector] public int currentNumPoint;
	[HideInInspector] public int madera;

	// estado del runner
	[HideInInspector] public bool placaje;//derribado
	[HideInInspector] public bool saltando;
	[HideInInspector] public bool isDown;//agachado (slide)
	[HideInInspector] public bool stopDesliz;
	[HideInInspector] public bool deslizando;
	[HideInInspector] public bool turbing;
	[HideInInspector] public bool isTurboAvalible;
	[HideInInspector] public bool escudo;
	[HideInInspector] public bool isIman;
	[HideInInspector] public bool isInvisibleBoostUnl;
	[HideInInspector] public bool inHueco;
	[HideInInspector] public bool isAcelerateField;
	[HideInInspector] public bool isDeAcelerateField;
	[HideInInspector] public bool isSumando;
	[HideInInspector] public bool changeControls;
	[HideInInspector] public bool isChoqueMalo1;
	[HideInInspector] public bool isChoqueMalo2;
	[HideInInspector] public bool isChoqueMalo3;
	[HideInInspector] public bool success;
	[HideInInspector] public bool onceScore;
	[HideInInspector] public bool isGlobalAvalible;
	[HideInInspector] public bool contadorAvalible;
	[HideInInspector] public bool grass;
	[HideInInspector] public bool rugby;
	[HideInInspector] public bool inCurva;
	[HideInInspector] public bool firstCurva;
	[HideInInspector] public bool doSlerp;
	[HideInInspector] public bool isMobile;
	[HideInInspector] public bool isAndroid;
	[HideInInspector] public bool isGyro;

	// entradas de control
	[HideInInspector] public bool saltarB;
	[HideInInspector] public bool agacharseB;
	[HideInInspector] public bool invalidateControlls;
	[HideInInspector] public bool invalidateLeft;
	[HideInInspector] public bool invalidateRight;
	[HideInInspector] public bool invalidateSalto;
	[HideInInspector] public bool invalidateAgacho;
	[HideInInspector] public bool invalidateBoost;
	[HideInInspector] public bool forceSalto;
	[HideInInspector] public bool forceAgacho;
	[HideInInspector] public bool forceBoost;

	// referencias de la escena
	[HideInInspector] public Camera cam;
	[HideInInspector] public CharacterController controller;
	[HideInInspector] public Transform rail;
	[HideInInspector] public Transform collision_node;
	[HideInInspector] public GameObject points;
	[HideInInspector] public TouchesGestures controllTouches;
	[HideInInspector] public puntSprites contadorZ;
	[HideInInspector] public GameObject turboEffect;
	[HideInInspector] public GameObject boostPart;
	[HideInInspector] public GameObject escudoGO;
	[HideInInspector] public GameObject imanGO;
	[HideInInspector] public GameObject controlsGO;
	[HideInInspector] public AudioSource turboInSound;
	[HideInInspector] public AudioSource turboOutSound;
	[HideInInspector] public AudioSource turboLoopSound;

	/// <summary>
	/// Every member is abstract, so a concrete runner must supply all of them. Members returning
	/// IEnumerator can be started as coroutines and spread their work over several frames.
	/// </summary>
	public abstract void resetScene ();
	/// <summary>
	/// Start and Update are declared public abstract so that the engine's by-name calls land on the
	/// subclass's overrides.
	/// </summary>
	public abstract void Start ();
	public abstract void FindReferencesAndDisable ();
	public abstract void _Start ();
	public abstract void setUpFantasma ();
	public abstract IEnumerator setDownFantasma ();
	public abstract void setUpBoost ();
	public abstract IEnumerator setDownBoost ();
	public abstract IEnumerator plusFiveSpeed ();
	public abstract IEnumerator aumentarVelocidad ();
	public abstract void enterCorriente (float corriente);
	public abstract void enterCorrienteOFF ();
	public abstract Vector3 getDirection_ ();
	public abstract void setDeslizando ();
	public abstract void ActiveGraphicEscudo ();
	public abstract void DesActiveGraphicEscudo ();
	public abstract void ActivateIman ();
	public abstract void DesActivateIman ();
	public abstract void ActivateChangeControls ();
	public abstract void DesActivateChangeControls ();
	public abstract void Update ();
	public abstract void move ();
	public abstract IEnumerator waitToPlayLoop ();
	public abstract void move_railCamera ();
	public abstract string number_zeros (System.Object number, int length);
	public abstract float getDistance ();
	public abstract IEnumerator writeScores ();
	public abstract void changeDeslizUP ();
	public abstract void changeDeslizDOWN ();
	public abstract IEnumerator acelerateField_extraLife ();
	public abstract IEnumerator acelerateField ();
	public abstract IEnumerator decelerateField ();
	public abstract IEnumerator retrasoSalto ();
	public abstract void seeCompletedlogo ();
	public abstract void activateAgility ();
	public abstract void DesactivateAgility ();
	public abstract IEnumerator ShowDestello ();
}
