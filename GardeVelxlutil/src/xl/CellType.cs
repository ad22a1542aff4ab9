namespace GardeVel.xl {
    
    /// <summary> <p>The type of a cell's value; a formula cell is typed by its cached result.</p></summary>
    public enum CellType {
        EMPTY,
        LABEL,
        NUMBER,
        DATE,
        BOOLEAN,
        ERROR,
        NUMBER_FORMULA,
        DATE_FORMULA,
        STRING_FORMULA,
        BOOLEAN_FORMULA,
        FORMULA_ERROR,
    }
}
