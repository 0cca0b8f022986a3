/*
 * Defines the two wire messages. Request numbers each call and collects parameters, and through
 * OnSend it stamps its send times and check key just before encoding. Response exposes the
 * server's reply or push, with its result code and body.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;
using Assets.Src.SG.Config;


namespace Assets.Src.SG.System
{
	[ProtoExContract(1)]
    public class Request
    {	
		private static readonly short[] RANDOM_KEYS = new short[] 
		{
			1, 2, 3, 4, 5, 6, 7, 8, 9, 10
		};


        [ProtoExField(1)]
        private int mID;

        [ProtoExField(2)]
        private int mProtocol;

        [ProtoExField(3)]
        private string mCheckKey;

        [ProtoExField(4)]
        private long mSendTime;

        [ProtoExField(5, ExplicitTypeElement = true, Unpacked = true)]
        private List<object> mParamList;


        /// <summary>
        /// Carries no ProtoExField attribute, unlike the five numbered fields above, and is used
        /// only by OnSend.
        /// </summary>
        private CheckKeyCreater mCheckKeyCreater;

	    public Request(int protocol, CheckKeyCreater checkKeyCreater, int? id = null)
        {
            // Without an explicit id the shared counter is used and advanced, so requests built
            // this way get 11, 12, 13 and so on; an explicit id leaves the counter untouched and
            // may repeat an earlier value.
            if (id == null)
            {
                mID = LAST_ID++;
            }
            else
            {
                mID = id.Value;
            }

            mProtocol = protocol;
            mCheckKeyCreater = checkKeyCreater;
        }

        private static int LAST_ID = 11;

        public int ID
        {
            get
            {
                return mID;
            }
        }

        public int Protocol
        {
            get
            {
                return mProtocol;
            }
        }

        public string CheckKey
        {
            get
            {
                return mCheckKey;
            }
        }

        public long SendTime
        {
            get
            {
                return mSendTime;
            }
        }

        public DateTime LocalSendTime
        {
            get
            {
                return mLocalSendTime;
            }
        }

        public List<object> ParamList
        {
            get
            {
                return mParamList;
            }
        }

        public short RandomKey
        {
            get
            {
                // ID modulo 10 indexes the table, e.g. ID 11 gives index 1 and key 2, and ID 20
                // gives index 0 and key 1.
                return RANDOM_KEYS[ID % RANDOM_KEYS.Length];
            }
        }

        public void AddParam(object param)
        {
            // The list is created on first use, so ParamList stays null for a request with no
            // parameters.
            if (mParamList.IsBlank())
            {
                mParamList = new List<object>();
            }

            mParamList.Add(param);
        }

        public void OnSend()
        {
            mSendTime = GameClock.GameTime;
            mLocalSendTime = DateTime.Now;
            // The check key is computed last, after both times are set, so Create sees this send's
            // values.
            mCheckKey = mCheckKeyCreater.Create(this);
        }

        private DateTime mLocalSendTime;
    }

	
	[ProtoExContract(2)]
	public class Response 
	{
        [ProtoExField(1)]
        private int mID;

        [ProtoExField(2)] 
        private int mProtocol;

        [ProtoExField(3)]
        private int mResultCode;

        [ProtoExField(4)]
		private object mBody;

        [ProtoExField(5)]
        private bool mPush;

        [ProtoExField(6)]
        private int mNumber;
		
		public Response()
		{
            // Both fields default to -1 before unpacking, and a Protocol of -1 makes Push report
            // true.
            mID = -1;
            mProtocol = -1;
		}
		
		public int ID 
		{
			get
            {
                return mID;
            }
		}

		public int Protocol
        {
            get
            {
                return mProtocol;
            }
        }

        public int ResultCode
        {
            get
            {
                return mResultCode;
            }
        }

        public object Body
        {
            get
            {
                return mBody;
            }
        }

        public bool Push
        {
            get
            {
                return mPush || mProtocol == -1; // 协议-1用于统一抛错误
            }
        }

        public ResultState ResultState
        {
            get
            {
                // The integer code is cast directly, so a code with no matching ResultState member
                // still yields a value, and Succeed returns false for it.
                return (ResultState)ResultCode;
            }
        }

        public bool Succeed
        {
            get
            {
                return ResultState == ResultState.SUCCEED;
            }
        }

        public int Number
        {
            get
            {
                return mNumber;
            }
        }

        public T GetBody<T>()
        {
            // This is a direct cast, so asking for a type the body does not have throws
            // InvalidCastException.
            return (T)Body;
        }
		
		public override string ToString ()
		{
            return string.Format("[Response: ID={0}, HandlerID={1}, ResultCode={2}, Body={3}]", 
			                     ID, Protocol, ResultCode, Body);
		}
    }	
}
