namespace LordaLia.Gohub {
    // The numeric codes are the status codes that gohubtest's Gohub…Status enums fix; the hub's
    // state names map onto them as ASClientCommutator.ParseDocumentStatus shows.

    /// <summary>
    /// Статус документа
    /// </summary>
    public enum DocumentStatus {
        Unknown = 0,
        Draft = 1,
        Sending = 2,
        Registered = 3,
        Revoking = 4,
        Accepted = 5,
        Delivered = 6,
        Received = 7,
        Declined = 8,
        ReadyForReceive = 9,
        Receiving = 10,
        ReclaimingReceipt = 11,
        Canceled = 12,
        New = 14,
        LOAD_FROM_FILE = 15,
    }

    /// <summary>
    /// Статус ГУ-27
    /// </summary>
    public enum Gu27Status {
        Unknown = 0,
        Draft = 1,
        Sending = 2,
        Registered = 3,
        Revoking = 4,
        Accepted = 5,
        Delivered = 6,
        Received = 7,
        Declined = 8,
        ReadyForReceive = 9,
        Receiving = 10,
        ReclaimingReceipt = 11,
        NotSent = 14,
    }

    /// <summary>
    /// Статус уведомления ФДУ-92
    /// </summary>
    public enum Fdu92Status {
        Approving = 0,
        ApprovingModified = 1,
        Confirmed = 2,
        Canceled = 3,
        AgreedNotedSending = 4,
        Agreed = 5,
        AgreedNoted = 6,
        Expired = 7,
        AgreedSending = 8,
        ConfirmedPaper = 9,
        Paper = 60,
        CheckState = Approving,
        Signed = Agreed,
        OneSide = AgreedSending,
    }

    /// <summary>
    /// Статус документа ГУ-45
    /// </summary>
    public enum Gu45Status {
        Confirmed = 2,
        Canceled = 3,
        Agreed = 5,
        Expired = 7,
        ConfirmedPaper = 9,
        Paper = 60,
    }

    /// <summary>
    /// Статус соглашения ГУ-46
    /// </summary>
    public enum Gu46Status {
        Approving = 0,
        ApprovingModified = 1,
        Confirmed = 2,
        Canceled = 3,
        AgreedNotedSending = 4,
        Agreed = 5,
        AgreedNoted = 6,
        Expired = 7,
        AgreedSending = 8,
        ConfirmedPaper = 9,
        Paper = 60,
        Signed = Agreed,
        AfterSign = AgreedSending,
    }
}
