/*
 * Carries core client failures to callers as one public exception type. Each constructor keeps the
 * original message as Message and the original exception as InnerException, and copies the core
 * error code into ErrCode. Only the payment service constructor also fills ASClientErrText, so
 * after a ClientException that property stays null.
 */
using System;
using ClientException = LordaLia.Gohub.Client.Core.ClientException;
using ClientError = LordaLia.Gohub.Client.Core.ClientError;
using ASClientException = LordaLia.Gohub.Client.Core.PdService.ASClientException;
using LordaLia.Gohub.Client.Agent;
using GohubErrCode = LordaLia.Gohub.Client.Core.ClientError.Code;

namespace LordaLia.Gohub.Client
{
    /// <summary>Класс, описывающий ошибку, произошедшую при обращении к библиотеке</summary>
    public class GohubException : ApplicationException
    {
        private GohubErrCode _errCode;
        private String _ASClientErrText;

        internal GohubException(ClientException ex)
            : base(ex.Message, ex)
        {
            _errCode = ex.Code;
        }

        internal GohubException(ASClientException ex)
            : base(ex.Message, ex)
        {
            this._errCode = ex.Code;
            this._ASClientErrText = ex.Message;
        }

        /// <summary>Код ошибки</summary>
        public GohubErrCode ErrCode { get { return _errCode; } }

        /// <summary>Текстовое описание ошибки платежного сервиса</summary>
        public String ASClientErrText { get { return _ASClientErrText; } }
    }
}
