/*
 * Data holder for one notification: its type, text, image, resting value and delivery day.
 */
using UnityEngine;

public class SystemNotification
{    
    public SystemNotifications.NotificationType type;
	public string text;
    public Sprite img;
	public float resting;
    public float deliveryDate;

	public SystemNotification(){
		
	}
}
