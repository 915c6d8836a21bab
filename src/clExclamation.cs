/*
 * Shows a mesh marker that follows a parent transform at a fixed XY offset, turns it on with a
 * sound after a delay, and destroys its own GameObject when the duration runs out. mSetPosition
 * and mSetTime must be called before Start, which reads the parent and the delay. The timer only
 * advances while the game is not paused.
 */
using UnityEngine;

public class clExclamation : MonoBehaviour
{
    private bool pEnabled;
    private Transform pTransform;
    private Transform pParent;
    private Vector2 pOffset;
    private float pTime;
    private float pDelay;
    private float pDuration;

    public MeshRenderer pMeshRenderer;

    public void mSetPosition(ref Transform aParent, Vector2 aOffset)
    {
        this.pParent = aParent;
        this.pOffset = aOffset;
    }

    public void mSetTime(float aDelay, float aDuration)
    {
        this.pDelay = aDelay;
        this.pDuration = aDuration;
    }

    private void Awake()
    {
        this.pTransform = this.transform;
    }

    private void Start()
    {
        // A zero delay shows the marker at once; any other delay keeps it hidden until Update sees
        // pTime pass pDelay.
        if (this.pDelay == 0)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_EXCLAMATION_MARK);
            this.pMeshRenderer.enabled = true;
        }
        else
        {
            this.pMeshRenderer.enabled = false;
        }

        this.pTransform.localPosition = new Vector3(this.pParent.localPosition.x + this.pOffset.x, this.pParent.localPosition.y + this.pOffset.y, this.pParent.localPosition.z);
        this.pEnabled = true;
    }

    private void Update()
    {
        if ((this.pEnabled) && (!clGameData.pPaused))
        {
            this.pTime += Time.deltaTime;
            this.pTransform.localPosition = new Vector3(this.pParent.localPosition.x + this.pOffset.x, this.pParent.localPosition.y + this.pOffset.y, this.pParent.localPosition.z);

            if ((this.pTime > this.pDelay) && (!this.pMeshRenderer.enabled))
            {
                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_EXCLAMATION_MARK);
                this.pMeshRenderer.enabled = true;
            }

            // pDuration counts from Start, not from when the marker appears: with a delay of 0.5
            // and a duration of 2, the marker shows just after 0.5 s and is destroyed just after 2
            // s of unpaused time.
            if (this.pTime > this.pDuration)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
