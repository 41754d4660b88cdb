/*
 * Holds one entry of the player's friend list: name, level, id, rank, and an avatar texture. For
 * entries not marked as strangers, the loadInfo coroutine requests the picture for id and waits
 * for it. It records response details in _data and keeps the texture. When the picture is under 30
 * pixels tall, it uses the "PlaceHolder" texture from Resources instead.
 */
using System.Collections;
using UnityEngine;

public class Friend
{
    public string name { get; set; }
    public int level { get; set; }
    public string id { get; set; }
    public bool stranger { get; set; }
    public int place { get; set; }
    public Texture2D tex;
    WWW request;
    string _data = string.Empty;
    string err = string.Empty;

    public void downloadAvatar()
    {

    }

    IEnumerator getAvatar(WWW www)
    {
        yield return www;
    }

    public IEnumerator loadInfo()
    {

        if (!stranger)
        {
            try
            {
                request = new WWW("http://graph.facebook.com/" + id + "/picture");
            }
            catch (System.Exception)
            {

            }
            // If creating the request threw, request still holds the previous request or null.
            yield return request;
            // The header, size and data lines build up in _data, so each call adds more text to
            // what is already there.
            foreach (var header in request.responseHeaders)
            {
                _data += "Key : " + header.Key + "   Value: " + header.Value + "\n";
            }
            _data += "Size : " + request.size.ToString() + "\n";
            _data += "Data : " + request.data.ToString() + "\n";
            Texture2D picture = request.texture;
            if (picture.height < 30)
            {
                // The downloaded texture is destroyed because the placeholder takes its place.
                Object.Destroy(picture);
                tex = Resources.Load("PlaceHolder") as Texture2D;

            }
            else
            {
                tex = picture;
            }
            // The request is released after its texture has been taken.
            request.Dispose();
        }
    }
}
