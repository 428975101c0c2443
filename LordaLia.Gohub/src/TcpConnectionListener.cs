namespace LordaLia.Gohub {
    using System;
    using System.Net.Sockets;
    using System.Threading;
    using AEDO.Logging;

    /// <summary>
    /// Класс, ожидающий и обрабатывающий соединения
    /// </summary>
    public class TcpConnectionListener : IConnectionListener, IDisposable {
        /// <summary>
        /// Инициализирует экземпляр класса TcpConnectionListener, заданного значением, указывающим
        /// порт ожидания. При этом значении IPAddress автоматически задается значение IPAddress.Any
        /// </summary>
        /// <param name="tcpPort">Порт ожидания</param>
        public TcpConnectionListener(int tcpPort) {
            Log.Information("Starting TCP listener on port {0}", tcpPort);
            _listener = new TcpListener(tcpPort);
            _listener.Start();
        }

        #region IConnectionListener Members

        /// <summary>
        /// Приостанавливает выполнение до тех пор, пока не будет установлено новое входящее соединение.
        /// </summary>
        /// <returns>Экземпляр класса IConnection, с которым была создана связь</returns>
        public IConnection WaitConnection() {
            TcpListener listener = _listener;
            lock (listener) {
                bool abandoned = false;
                IAsyncResult asyncResult = listener.BeginAcceptTcpClient(v => {
                    lock (listener) {
                        if (abandoned) {
                            try {
                                listener.EndAcceptTcpClient(v).Close();
                            } catch (ObjectDisposedException) {
                            } catch (SocketException) {
                            }
                        } else
                            Monitor.PulseAll(listener);
                    }
                }, null);
                if (!asyncResult.IsCompleted)
                    Monitor.Wait(listener);  
                if (!asyncResult.IsCompleted)
                    abandoned = true;
                return asyncResult.IsCompleted ? new TcpConnection(listener.EndAcceptTcpClient(asyncResult)) : null;
            }
        }

        /// <summary>
        /// Отменяет ожидание нового входящего соединения
        /// </summary>
        public void CancelWaiting() {
            lock (_listener)
                Monitor.PulseAll(_listener);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Закрывает ожидающий слушатель
        /// </summary>
        public void Dispose() {
            lock (_listener) {
                _listener.Stop();
                Monitor.PulseAll(_listener);
                _listener = null;
            }
        }

        #endregion

        private TcpListener _listener;
    }
}
