/*
 * Shows a popup for a video with a strike and lets the player resolve it by leaving it, deleting
 * the video, paying a fine or trying the channel's network protection. Fill must run first: it
 * loads the video, computes the fine, chooses which buttons appear and pauses the engine. Each
 * handler reloads the video, updates Strike_fixed and ChannelDAO.num_strikes, and reports through
 * the callback whether the strike was cleared. Close hides the popup and resumes the engine.
 */
using DAO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStrikeResolvePopup : MonoBehaviour
{
    public delegate void OnVideoStrikeResolved(bool is_fixed);

    

    public Text video_title;
    public Button button_leave;
    public Button button_delete_video;
    public Button button_pay;
    public Button button_network;
    public Text text_network_fail;

    OnVideoStrikeResolved callback;
    Video video;
    int index;
    /// <summary>
    /// Fine computed once in Fill; shown on the pay button and charged by ButtonPay.
    /// </summary>
    int multa;

    public void Fill(long id_video, int _index, OnVideoStrikeResolved _callback)
    {
        video = new Video(id_video);
        this.index = _index;
        this.multa = NetworkDAO.CalcularMulta(video);
        
        // Leaving the strike is offered only when Status is 4, and deleting only when Video_age is
        // below 0.5.
        if (video.Status == 4)
        {
            button_leave.gameObject.SetActive(true);
        }
        else
        {
            button_leave.gameObject.SetActive(false);
        }

        if (video.Video_age < 0.5f)
        {
            button_delete_video.gameObject.SetActive(true);
        }
        else
        {
            button_delete_video.gameObject.SetActive(false);
        }

        button_pay.transform.Find("Text").GetComponent<Text>().text = LocaleManager.getLiteral("_resolve_striker_pay") + " (" + LocaleManager.formatMoney(multa) + ")";
		// The button is only disabled here; ButtonPay still checks the balance through SpendMoney.
		if(Game.instance.GetEngine ().Money >= multa )
			button_pay.interactable = true;
		else
			button_pay.interactable = false;

        var network = NetworkDAO.GetNetworkChannel(video.Id_channel);
        // Strike_fixed 2 records a failed network roll, so the network option is never offered
        // again for that video.
        if (network != null && video.Strike_fixed != 2)
        {
            button_network.gameObject.SetActive(true);
        }
        else
        {
            button_network.gameObject.SetActive(false);
        }

        text_network_fail.gameObject.SetActive(false);


        video_title.text = video.Title;
        this.callback = _callback;
        gameObject.SetActive(true);

        Engine.Get().pause();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        // The engine is resumed only if the game has finished loading.
        if (Game.instance.loaded)
        {
            Engine.Get().resume();
        }
    }

    public void ButtonLeave()
    {
        // The engine's in-progress copy is preferred, so the saved change lands on the object the
        // engine keeps updating rather than on a separate copy.
        var videoMaker = Game.instance.GetEngine().GetVideoInProgressByID(video.Id);
        if (videoMaker != null)
            video = videoMaker.data;
        else
            video = new Video(video.Id);

        // A value of 2 from a failed network roll is kept rather than overwritten with 1.
        if (video.Strike_fixed != 2)
        {
            video.Strike_fixed = 1;
            video.Save();
        }

        if (callback != null)
        {
            callback(false);
        }

        Close();
    }

    public void ButtonDelete()
    {
        var videoMaker = Game.instance.GetEngine().GetVideoInProgressByID(video.Id);
        if (videoMaker != null)
            video = videoMaker.data;
        else
            video = new Video(video.Id);

        // Deleting clears the strike: the count drops and any in-progress maker is removed from
        // the engine.
        video.Delete();
        ChannelDAO.num_strikes--;

        if (videoMaker != null)
            Game.instance.GetEngine().videoMaker.Remove(videoMaker);

        UIController.instance.uiGame.uiBoxVideos.CleanDirtyVideos();

        if (callback != null)
        {
            callback(true);
        }

        Close();
    }

    public void ButtonPay()
    {

        // When SpendMoney fails, nothing changes and the popup stays open.
        if (Game.instance.GetEngine().SpendMoney(multa))
        {
            var videoMaker = Game.instance.GetEngine().GetVideoInProgressByID(video.Id);
            if (videoMaker != null)
                video = videoMaker.data;
            else
                video = new Video(video.Id);

            video.Strike_fixed = 3;
            video.Save();
            ChannelDAO.num_strikes--;

            if (callback != null)
            {
                callback(true);
            }

            Close();
        }
    }

    public void ButtonNetwork()
    {
        var network = NetworkDAO.GetNetworkChannel(video.Id_channel);
        if (network != null)
        {
            var network_dao = NetworkDAO.GetNetwork(network.Id_network);

            var videoMaker = Game.instance.GetEngine().GetVideoInProgressByID(video.Id);
            if (videoMaker != null)
                video = videoMaker.data;
            else
                video = new Video(video.Id);

            // Success sets 3 and counts like paying. Failure sets 2, shows the fail text and
            // leaves the popup open so another option can be chosen.
            if (MathFuncs.CheckProbability((int)network_dao.Strike_protection))
            {
                video.Strike_fixed = 3;
            }
            else
            {
                video.Strike_fixed = 2;
                text_network_fail.gameObject.SetActive(true);
            }

            // The button is hidden after either result, so only one roll is made per popup.
            button_network.gameObject.SetActive(false);
            video.Save();

            if (video.Strike_fixed == 3)
            {
                ChannelDAO.num_strikes--;

                if (callback != null)
                {
                    callback(true);
                }

                Close();
            }
        }
    }
}
