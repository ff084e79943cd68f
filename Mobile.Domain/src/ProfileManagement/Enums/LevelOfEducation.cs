using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Level of education.
    /// </summary>
    public enum LevelOfEducation
    {
        /// <summary>
        /// Secondary.
        /// </summary>
        Secondary = 1,

        /// <summary>
        /// Secondary + junior
        /// </summary>
        HighSchool = 2,

        /// <summary>
        /// Undergraduate degree
        /// </summary>
        UndergraduateDegree = 3,

        /// <summary>
        /// Postgraduate degree
        /// </summary>
        PostgraduateDegree = 4,

        /// <summary>
        /// Doctor degree.
        /// </summary>
        DoctorDegree = 5,

        /// <summary>
        /// None of the above
        /// </summary>
        NoneOfTheAbove = 6,
        
        /// <summary>
        /// Bachelor Degree 
        /// </summary>
        BachelorDegree = 7,
        
        /// <summary>
        /// Master Degree 
        /// </summary>
        MasterDegree = 8
    }
}
