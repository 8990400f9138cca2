/*
 * Schedules Android local reminders while the app is paused and clears them when it resumes,
 * calling methods on the current Unity activity. Awake keeps the object alive across scene loads,
 * looks up the activity and clears any pending notifications. On each pause, lunch and dinner
 * reminders are added for today if their time has not passed and their PlayerPrefs flag is zero.
 * An action-refill reminder is also added for the moment UI_Bread reports the refill completes.
 * The fixed long ids identify each reminder slot in the Java calls.
 */
using UnityEngine;

public class Notification : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake from UnityPlayer.currentActivity; every scheduling and clearing call goes
        /// through this Java object.
        /// </summary>
        AndroidJavaObject currentActivity;

        // 通知ID
        long m_TodayLuanch = 1;
        long m_NextDayLuanch = 2;
        long m_ThirdDayLuanch = 3;

        long m_TodayDinner = 4;
        long m_NextDayDinner = 5;
        long m_ThirdDayDinner = 6;

        long m_ActionNotification = 7;

        // Use this for initialization
        void Awake()
        {
            DontDestroyOnLoad(this.gameObject);

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null)
            {
                return;
            }

            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (currentActivity == null)
            {
                return;
            }

            // 清除当前所有的通知
            currentActivity.Call("ClearLocalNotifications");
        }

        public void OnApplicationPause(bool paused)
        {
            Debug.Log("Notification.OnApplicationPause " + paused);

            System.DateTime now = DateTimeHelper.Now;
            System.DateTime nextDate = now + new System.TimeSpan(1, 0, 0, 0);
            System.DateTime nextdate2 = now + new System.TimeSpan(2, 0, 0, 0);

            if (paused)
            {
                if (PlayerPrefs.GetInt( "ProjectS_Luanch" ) == 0 )
                {
                    // Paused at 10:30, the reminder is set for 11:58 today; paused at 12:10, it
                    // has passed and no lunch reminder is added.
                    System.DateTime Luanch = new System.DateTime(now.Year, now.Month, now.Day, 11, 58, 00);
                    if (Luanch > now)
                    {
                        currentActivity.Call("AddLocalNotification",
                                                m_TodayLuanch, CsharpSingleton<DataLoad>.Instance.enumText("GratisAction"), now.Year, now.Month, now.Day, 11, 58, 0);
                    }
                }

                if (PlayerPrefs.GetInt("ProjectS_Dinner") == 0)
                {
                    // Same check as lunch, using 17:58 as the reminder time.
                    System.DateTime dinner = new System.DateTime(now.Year, now.Month, now.Day, 17, 58, 00);
                    if (dinner > now)
                    {
                        currentActivity.Call("AddLocalNotification",
                                                m_TodayDinner, CsharpSingleton<DataLoad>.Instance.enumText("GratisAction"), now.Year, now.Month, now.Day, 17, 58, 0);
                    }
                }

                if (PlayerPrefs.GetInt("ProjectS_Action") == 0)
                {
                    // 相关: 体力补充
                    System.TimeSpan action = UI_Bread.GetFullActionRevertTime();
                    // A MinValue result means no refill reminder is scheduled; this is the last
                    // step, so returning skips nothing else.
                    if (action == System.TimeSpan.MinValue)
                    {
                        return;
                    }
                    // The wait is added to the current time, so 20:00 plus 3h30m gives 23:30; the
                    // call then receives that time split into date and time parts.
                    System.DateTime new_date = now + action;

                    currentActivity.Call("AddLocalNotification",
                                            m_ActionNotification, CsharpSingleton<DataLoad>.Instance.enumText("ActionMAX"), new_date.Year,
                                            new_date.Month, new_date.Day, new_date.Hour, new_date.Minute, new_date.Second);
                }
            }
            else
            {
                // On resume every pending reminder is cleared so none fires during play; the next
                // pause schedules them again.
                currentActivity.Call("ClearLocalNotifications");
            }
        }
    }
