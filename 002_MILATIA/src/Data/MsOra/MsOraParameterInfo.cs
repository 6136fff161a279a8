namespace MILATIA.Data.MsOra {
    /// <summary>
    /// The numbers match System.Data.ParameterDirection, so casting between the two keeps the
    /// meaning.
    /// </summary>
    public enum Direction {
        Input = 1,
        InputOutput = 3,
        Output = 2,
        ReturnValue = 6
    }

    public struct MsOraParameterInfo {
        public string Name;
        public object Value;
        public System.Data.OracleClient.OracleType Type;
        public System.Data.ParameterDirection Direction;
        public string SourceColumn;
    }
}
