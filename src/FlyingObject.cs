/*
 * Moves one helicopter or plane along an SWS spline with spinning propellers, sound and particles,
 * and turns it into a falling physics body when hit. Fly starts a flight, either from Start when
 * flyAtStart is set or from a FlyController, and subscribes to GameController pause and resume to
 * mute the sound. A flight ends at ReachedDestination or through Hit, which scores, pays cash and
 * removes the object a second later. Both paths end in Remove, which reports to the parent
 * controller, unsubscribes and deactivates the object.
 */
using UnityEngine;

public class FlyingObject : MonoBehaviour {

    public Transform topPropeller;
    public Transform sidePropeller;
    public GameObject particleEffects;
    public Animator animator;

    public Vector3 propellerRotation = Vector3.back;

    public bool flyAtStart = false;

    Rigidbody myRigidbody;
    Transform myTransform;

    /// <summary>
    /// isFlying gates Fly, ReachedDestination and Hit, so each flight ends once. isHit turns on the
    /// downward force in FixedUpdate.
    /// </summary>
    bool isFlying = false;
    bool isHit = false;

    /// <summary>
    /// Never reset in Fly, so an object adds score at most once in its lifetime, even if it flies
    /// again.
    /// </summary>
    bool hasCountedScore = false;

    SWS.splineMove spline;

    FlyController parentController;

	// Use this for initialization
	void Start () 
    {
        if (flyAtStart)
        {
            this.Fly(null);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (isFlying)
        {
            if (topPropeller)
            {
                // Spins at 750 degrees per second along propellerRotation, scaled by frame time so
                // the speed does not depend on frame rate.
                topPropeller.Rotate(propellerRotation * Time.deltaTime * 750f);
            }

            if (sidePropeller)
            {
                sidePropeller.Rotate(propellerRotation * Time.deltaTime * 750f);
            }
        }
    }

    void FixedUpdate()
    {
        if (isHit)
        {
            // Adds force on top of gravity once the body is no longer kinematic, 50 *
            // fixedDeltaTime in each physics step.
            myRigidbody.AddForce(Vector3.down * Time.fixedDeltaTime * 50f);
        }
    }

    void StopFlying()
    {
        isFlying = false;

        if (particleEffects)
        {
            particleEffects.SetActive(false);
        }

        spline.Stop();
        this.GetComponent<AudioSource>().Stop();

        if (animator)
        {
            animator.enabled = false;
        }
    }

    /// <summary>
    /// Called on arrival and, through Invoke, one second after a hit, so hit objects also count
    /// toward the parent's arrivals.
    /// </summary>
    void Remove()
    {
        if (parentController)
        {
            parentController.HeliReachedDestination();
        }

        UnRegisterDelegates();
        this.gameObject.SetActive(false);
    }

    void RegisterDelegates()
    {
        // Unsubscribing first stops a second Fly from adding the handlers twice.
        UnRegisterDelegates();

        GameController.SharedController().GamePaused += GamePaused; 
        GameController.SharedController().GameResumed += GameResumed;
    }

    void UnRegisterDelegates()
    {
        GameController.SharedController().GamePaused -= GamePaused; 
        GameController.SharedController().GameResumed -= GameResumed;
    }

    void GamePaused()
    {
        // Mutes rather than pausing, and only when the sound is playing; GameResumed unmutes it.
        if (this.GetComponent<AudioSource>().isPlaying)
        {
            this.GetComponent<AudioSource>().mute = true;
        }
    }

    void GameResumed()
    {
        if (this.GetComponent<AudioSource>().mute)
        {
            this.GetComponent<AudioSource>().mute = false;
        }
    }

    public void Fly(FlyController controller)
    {
        if (!isFlying)
        {
            RegisterDelegates();

            isHit = false;

            this.gameObject.SetActive(true);

            // Set only while it is still null, so the first non-null controller passed in stays
            // for the object's lifetime.
            if (parentController == null)
            {
                parentController = controller;
            }

            if (myRigidbody == null)
            {
                myRigidbody = this.GetComponent<Rigidbody>();
            }

            if (myTransform == null)
            {
                myTransform = this.GetComponent<Transform>();
            }

            // Kept kinematic during flight so the spline, not physics, moves the body; Hit clears
            // this so the object falls.
            myRigidbody.isKinematic = true;

            isFlying = true;

            if (particleEffects)
            {
                particleEffects.SetActive(true);
            }

            // The spline is looked up once; the path and the sound start on every flight.
            if (spline == null)
            {
                spline = this.GetComponent<SWS.splineMove>();
            }
            spline.StartMove();

            this.GetComponent<AudioSource>().volume = 0.3f;
            this.GetComponent<AudioSource>().Play();

            if (animator)
            {
                animator.enabled = true;
            }
        }
    }

    public void ReachedDestination()
    {
        if (isFlying)
        {
            StopFlying();
            Remove();
        }
    }

    public void Hit()
    {
        if (!isHit && isFlying)
        {
			// Score counts only when the object's name fits the current game type: helicopter
			// names in helicopter mode, names containing "Plane" in plane mode. Cash, sound and
			// explosion follow any hit.
			if ((myTransform.name.Equals("Huey") || myTransform.name.Contains("Helicopter")) && !hasCountedScore && (Controller.gameType == Constants.GameType.kGameHelicopters))
            {
                hasCountedScore = true;

                GameController.SharedController().IncreaseScore(1);
            }

			if ((myTransform.name.Contains("Plane")) && !hasCountedScore && (Controller.gameType == Constants.GameType.kGamePlanes))
            {
                hasCountedScore = true;

                GameController.SharedController().IncreaseScore(1);
            }

            isHit = true;
            StopFlying();

            myRigidbody.isKinematic = false;

            GameController.SharedController().AddEarnedCash(500, "Wow!  You nailed it!");

            GameController.SharedController().PlayHelicopterHitSound();
            GameController.SharedController().ShowExplosion();

            // The one-second delay lets the object fall and the explosion show before it is
            // deactivated and reported.
            Invoke("Remove", 1f);
        }
    }
}
