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
    WWW w;
    string _data = string.Empty;
    string err = string.Empty;

    /// <summary>
    /// Does nothing.
    /// </summary>
    public void downloadAvatar()
    {

    }

    IEnumerator getAvatar(WWW www)
    {
        yield return www;
    }

    public IEnumerator loadInfo()
    {

        // Strangers get no picture, and tex stays null for them.
        if (!stranger)
        {
            try
            {
                w = new WWW("http://graph.facebook.com/" + id + "/picture");
            }
            catch (System.Exception)
            {

            }
            // If creating the request threw, w still holds the previous request or null.
            yield return w;
            foreach (var hName in w.responseHeaders)
            {
                _data += "Key : " + hName.Key + "   Value: " + hName.Value + "\n";
            }
            _data += "Size : " + w.size.ToString() + "\n";
            _data += "Data : " + w.data.ToString() + "\n";
            // An image under 30 px high is taken as a failed or default picture, and the
            // "PlaceHolder" resource is used instead.
            Texture2D picture = w.texture;
            if (picture.height < 30)
            {
                Object.Destroy(picture);
                tex = Resources.Load("PlaceHolder") as Texture2D;

            }
            else
            {
                tex = picture;
            }
            w.Dispose();
        }
    }
}
