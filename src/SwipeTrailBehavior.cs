/*
 * Destroys its GameObject once more than five seconds have passed after ActivateRemoval is called.
 */
using UnityEngine;

public class SwipeTrailBehavior : MonoBehaviour {

    bool activateRemoval;
    float elapsedTime;

    void Update()
    {
        if(activateRemoval == true)
        {
            // Time accumulates only after removal is activated.
            if (elapsedTime > 5)
            {
                Destroy(gameObject);
            }
            else
            {
                elapsedTime += Time.deltaTime;
            }
        }
       
    }

    void ActivateRemoval()
    {
        activateRemoval = true;
    }

  
}
