/*
 * Holds the listed carts kinematic from Start until unlockCar's current track is unlockPoint, then
 * releases them all and disables itself so the check stops.
 */
using UnityEngine;

namespace ZenFulcrum.Track {

public class CartFreezer : MonoBehaviour {
    public TrackCart[] cartsToFreeze;
    public TrackCart unlockCar;
    public Track unlockPoint;

    void Start() {
        foreach (TrackCart cart in cartsToFreeze) {
            cart.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    void Update() {
        if (unlockCar.CurrentTrack == unlockPoint) {
            foreach (TrackCart cart in cartsToFreeze) {
                cart.GetComponent<Rigidbody>().isKinematic = false;
            }
            this.enabled = false;
        }
    }
}

} //namespace
