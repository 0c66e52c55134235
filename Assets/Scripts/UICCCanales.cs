/*
 * Sets up the channel selection boxes: OnEnter fills each box with a channel type and leaves only
 * Gaming selectable and switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICCCanales : MonoBehaviour {

    public UICCCanalesBox[] boxes;

    public Text textCount;
    public InputField inputChannelName;
    public Button buttonNext;

    public void OnEnter()
    {
        int count = 0;

        foreach(UICCCanalesBox box in this.boxes)
        {
            // The box's position is cast to ChannelType, so box 0 gets the type with value 0, box
            // 1 the type with value 1, and so on.
            ChannelDAO.ChannelType channelType = (ChannelDAO.ChannelType)count;
            box.Fill(channelType, (channelType == ChannelDAO.ChannelType.Gaming), (channelType == ChannelDAO.ChannelType.Gaming));

            count++;
        }
    }

    public void OnToggleChange()
    {
        
    }
}
