using VALRETEC;
using System;

namespace JSON.Logistics.Garmerex.V2
{
    /// <summary>
    /// API异常
    /// </summary>
    public class ApiErrorException : Exception
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public ErrorCode Code { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="code">错误码</param>
        public ApiErrorException(ErrorCode code)
            : this(code, GlobalHelper.GetDisplayDescription(code))
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="code">错误码</param>
        /// <param name="message">错误消息</param>
        public ApiErrorException(ErrorCode code, string message)
            : base(message)
        {
            // Success is not an error. Both constructors reach this check, so building an
            // exception with it throws instead.
            if (code == ErrorCode.Success)
            {
                throw new ArgumentOutOfRangeException("code");
            }
            this.Code = code;
        }
    }

    /// <summary>
    /// 响应结果
    /// </summary>
    public class ResponseResult
    {
        /// <summary>
        /// 获取是否成功
        /// </summary>
        public bool IsSuccess { get; private set; }

        /// <summary>
        /// 获取响应结果
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="result">响应结果</param>
        public ResponseResult(object result)
        {
            // Overload resolution uses the argument's compile-time type, so an ApiErrorException
            // passed as object is reported as a success.
            this.IsSuccess = true;
            this.Result = result;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="exception">响应异常</param>
        public ResponseResult(ApiErrorException exception)
        {
            this.IsSuccess = false;
            // The anonymous object gives the error payload the fields ErrorCode and Message.
            this.Result = new { ErrorCode = exception.Code, exception.Message };
        }
    }
}
