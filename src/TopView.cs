/*
 * Scrolls this object left and down at 1.1 times the game camera's speeds, keeps its local y at or
 * below -2.4, and destroys it once local x passes -110.
 */
using UnityEngine;

public class TopView : MonoBehaviour
{
    float delay;
    void Start()
    {
       
    }
    void LateUpdate()
    {
        // While paused, the 0.01-second delay is set again, so movement resumes only after that
        // much scaled time has passed after unpausing.
        if (Time.timeScale == 0)
        {
            delay = 0.01f;
            return;
        }
        if(delay>0)
        {
            delay -= Time.deltaTime;
            return;
        }
        // The move runs against the camera at 110% of its speed; e.g. xSpeed 5 gives -5.5 units
        // per second.
        transform.Translate(-(InGame.single.gameCamera.xSpeed + InGame.single.gameCamera.xSpeed * 0.1f)*Time.deltaTime, -(InGame.single.gameCamera.ySpeed + InGame.single.gameCamera.ySpeed * 0.1f)*Time.deltaTime, 0);
        if (transform.localPosition.y > -2.4f)
            transform.localPosition = new Vector3(transform.localPosition.x,-2.4f,transform.localPosition.z);
        if(transform.localPosition.x<-110)
        {
            Destroy(gameObject);
        }
    }
}
