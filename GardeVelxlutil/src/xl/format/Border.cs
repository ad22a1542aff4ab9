namespace GardeVel.xl.format {
    
    /// <summary> <p>A side of a cell.</p></summary>
    public enum Border {
        TOP,
        RIGHT,
        BOTTOM,
        LEFT,
    }
}
