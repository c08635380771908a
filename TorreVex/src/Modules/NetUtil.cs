using System;
using System.IO;
using System.Net;
using System.Text;

namespace TorreVex.Modules
{
    /// <summary>
    /// 웹 요청
    /// </summary>
    public static class NetUtil
    {
        /// <summary>
        /// _url에 _postData를 POST하고 응답 본문을 돌려준다. 요청하지 못하면 빈 문자열
        /// </summary>
        /// <param name="_postData">보낼 자료(폼 형식 "&amp;id=..&amp;pwd=..")</param>
        /// <param name="_reqEncoding">보낼 자료의 인코딩</param>
        /// <param name="_resEncoding">응답의 인코딩</param>
        /// <param name="_isTrim">응답 앞뒤의 공백과 줄바꿈을 없앨지</param>
        /// <param name="_contentType">보낼 자료의 형식. 비어 있으면 application/x-www-form-urlencoded</param>
        public static string GetWebPostResult(string _url, string _postData, Encoding _reqEncoding, Encoding _resEncoding, bool _isTrim, string _contentType)
        {
            try
            {
                byte[] body = _reqEncoding.GetBytes(_postData);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
                request.Method = "POST";
                request.ContentType = string.IsNullOrEmpty(_contentType) ? "application/x-www-form-urlencoded" : _contentType;
                request.ContentLength = body.Length;
                request.Timeout = 10000;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), _resEncoding))
                {
                    string result = reader.ReadToEnd();
                    return _isTrim ? result.Trim() : result;
                }
            }
            catch (WebException)
            {
                return string.Empty;
            }
            catch (UriFormatException)
            {
                return string.Empty;
            }
        }
    }
}
