/*
 * Holds one access-server reply: a status code, a typed body and a message. The private fields are
 * marked for Unity serialization, and ToString prints the object as indented JSON through
 * JsonUtility.
 */
using System;
using UnityEngine;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 在线响应
    /// <para/>
    /// code有以下几种状态
    /// <li/>100 代表成功
    /// <li/>201 代表账户系统错误
    /// <li/>202 代表出现了请求的业务错误
    /// <li/>211 代表出现了请求的参数错误
    /// <li/>212 代表出现了请求的校验错误
    /// </summary>
    [Serializable]
    public class WebResult<T>
    {
        [SerializeField]
        private int code;

        [SerializeField]
        private T body;

        [SerializeField]
        private String message;

        /// <summary>
        /// 成功?
        /// </summary>
        public bool Successful
        {
            // Only 100 counts as success; every other code, including the default 0 of a
            // never-filled result, gives false.
            get { return code == 100; }
        }

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public T Body
        {
            get { return body; }
            set { body = value; }
        }

        public String Message
        {
            get { return message; }
            set { message = value; }
        }

        public override string ToString()
        {
            return JsonUtility.ToJson(this, true);
        }
    }
}
