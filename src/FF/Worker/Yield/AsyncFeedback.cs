/*
 * Interfaces and base implementations for asynchronous operations that jobs can yield on.
 * AsyncFeedbackImpl moves once from running to succeeded, failed or canceled: the first Succeed,
 * Error or Cancel wins and later calls are ignored. Its OnYield and OnFrame do nothing, so a
 * waiting job just polls Finished each frame. AsyncResultImpl adds a result value.
 */
namespace FF.Worker.Yield
{
    /// <summary>
    /// 异步操作的反馈：结束后 Successful 或 Erring
    /// </summary>
    public interface AsyncFeedback : Yieldable, Cancelable
    {
        bool Successful { get; }

        bool Erring { get; }

        ErrorMsg ErrorMsg { get; }
    }

    /// <summary>
    /// 带结果的异步操作
    /// </summary>
    public interface AsyncResult<T> : AsyncFeedback
    {
        T Result { get; }

        /// <summary>
        /// 取出结果
        /// </summary>
        T TakeResult();
    }

    /// <summary>
    /// AsyncFeedback 的实现：由执行方调用 Succeed / Error 结束
    /// </summary>
    public class AsyncFeedbackImpl : AsyncFeedback
    {
        private volatile int mState; // 0 进行中, 1 成功, 2 失败, 3 取消
        private ErrorMsg mErrorMsg;

        public bool Finished
        {
            // Any of the three end states counts as finished. FinishJob is false, so a waiting job
            // resumes instead of ending.
            get { return mState != 0; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Successful
        {
            get { return mState == 1; }
        }

        public bool Erring
        {
            // Cancellation counts as an error. After Cancel, Finished, Erring and Canceled are all
            // true and Successful is false.
            get { return mState == 2 || mState == 3; }
        }

        public bool Canceled
        {
            get { return mState == 3; }
        }

        public ErrorMsg ErrorMsg
        {
            get { return mErrorMsg; }
        }

        /// <summary>
        /// Returns this object typed as the interface.
        /// </summary>
        public AsyncFeedback I
        {
            get { return this; }
        }

        public void Succeed()
        {
            if (mState == 0)
            {
                mState = 1;
            }
        }

        public void Error(ErrorMsg errorMsg = null)
        {
            if (mState == 0)
            {
                // A null message is replaced with ErrorMsg.DEF. The message is written before the
                // volatile state, so a thread that sees Erring also sees the message.
                mErrorMsg = errorMsg ?? ErrorMsg.DEF;
                mState = 2;
            }
        }

        public void Cancel()
        {
            if (mState == 0)
            {
                mErrorMsg = ErrorMsg.ForCode("CANCELED");
                mState = 3;
            }
        }

        public void OnYield(Job job, Worker worker)
        {
        }

        public void OnFrame(Job job, Worker worker)
        {
        }
    }

    /// <summary>
    /// AsyncResult 的实现
    /// </summary>
    public class AsyncResultImpl<T> : AsyncFeedbackImpl, AsyncResult<T>
    {
        private T mResult;

        public AsyncResultImpl()
        {
        }

        public AsyncResultImpl(T initial)
        {
            mResult = initial;
        }

        public T Result
        {
            get { return mResult; }
        }

        public new AsyncResult<T> I
        {
            get { return this; }
        }

        public void SetResult(T result)
        {
            mResult = result;
        }

        public void Succeed(T result)
        {
            // The result is stored before the base Succeed checks the state, so it is written even
            // if the operation had already ended.
            mResult = result;
            Succeed();
        }

        public T TakeResult()
        {
            // Returns the stored value, the same as Result.
            return mResult;
        }
    }
}
