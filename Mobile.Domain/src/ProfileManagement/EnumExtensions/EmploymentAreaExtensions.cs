/*
 * Gives each EmploymentArea a display label and a numeric score. ToText picks a MobileStrings
 * entry or a literal for each member. Members whose case only breaks drop out of the switch to the
 * trailing return, and values outside the enum throw. GetScore does not depend on ToText: it
 * weights a handful of areas and gives zero to everything else, including out-of-range values.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class EmploymentAreaExtensions
    {
        /// <summary>
        /// There are three possible outcomes: a resource or literal string for mapped members, the
        /// trailing return for members whose case breaks, and an ArgumentOutOfRangeException for
        /// anything not listed at all.
        /// </summary>
        public static string ToText(this EmploymentArea employmentArea)
        {
            switch (employmentArea)
            {
                // FinancialServices reads the FinancialOperations resource, not a key named after
                // itself.
                case EmploymentArea.FinancialServices:
                    return MobileStrings.ProfileManagement_EmploymentArea_FinancialOperations;
                case EmploymentArea.Accountancy:
                    // A break leaves the switch and continues at the return that follows it. The
                    // same holds for every other case below that ends in break instead of return.
                    break;
                case EmploymentArea.AdminOrSecretarial:
                    break;
                case EmploymentArea.Agriculture:
                    break;
                case EmploymentArea.CateringOrHospitality:
                    break;
                case EmploymentArea.CreativeOrMedia:
                    break;
                case EmploymentArea.Consultancy:
                    break;
                case EmploymentArea.ConstructionsAndRealEstate:
                    break;
                case EmploymentArea.Education:
                    // Several resource keys name a broader category than the member does. For
                    // example, Education uses EducationAndLibrary and IT uses ITAndTechnical.
                    return MobileStrings.ProfileManagement_EmploymentArea_EducationAndLibrary;
                case EmploymentArea.EmergencyServices:
                    break;
                case EmploymentArea.Energy:
                    break;
                case EmploymentArea.Engineering:
                    break;
                case EmploymentArea.HealthOrMedicine:
                    break;
                case EmploymentArea.HmForces:
                    break;
                case EmploymentArea.Hr:
                    break;
                case EmploymentArea.IT:
                    return MobileStrings.ProfileManagement_EmploymentArea_ITAndTechnical;
                case EmploymentArea.Legal:
                    return MobileStrings.ProfileManagement_EmploymentArea_Legal;
                case EmploymentArea.LeisureOrEntertainmentOrTourism:
                    break;
                case EmploymentArea.Manufacturing:
                    break;
                case EmploymentArea.MarketingOrPrOrAdvertising:
                    break;
                case EmploymentArea.Pharmaceuticals:
                    break;
                case EmploymentArea.PropertyOrConstructionsOrTrades:
                    break;
                case EmploymentArea.Retail:
                    return MobileStrings.ProfileManagement_EmploymentArea_Retail;
                case EmploymentArea.Sales:
                    return MobileStrings.ProfileManagement_EmploymentArea_Sales;
                case EmploymentArea.SocialCareOrServices:
                    break;
                case EmploymentArea.Telecommunications:
                    break;
                case EmploymentArea.TransportOrLogistics:
                    return MobileStrings.ProfileManagement_EmploymentArea_TransportOrLogistics;
                case EmploymentArea.Other:
                    break;
                case EmploymentArea.Administrative:
                    return MobileStrings.ProfileManagement_EmploymentArea_Administrative;
                case EmploymentArea.Architecture:
                    return MobileStrings.ProfileManagement_EmploymentArea_ArchitectureAndEngineering;
                case EmploymentArea.Arts:
                    return MobileStrings.ProfileManagement_EmploymentArea_ArtsEntertainmentSportAndMedia;
                case EmploymentArea.Business:
                    // Business returns a fixed English literal instead of reading from
                    // MobileStrings, as Transport does further down.
                    return "Business and financial operations";
                case EmploymentArea.Community:
                    return MobileStrings.ProfileManagement_EmploymentArea_CommunityAndSocialServices;
                case EmploymentArea.Cleaning:
                    return MobileStrings.ProfileManagement_EmploymentArea_CleaningAndMaintenance;
                case EmploymentArea.Computers:
                    return MobileStrings.ProfileManagement_EmploymentArea_ComputersAndMathematics;
                case EmploymentArea.Construction:
                    return MobileStrings.ProfileManagement_EmploymentArea_ConstructionAndExtraction;
                case EmploymentArea.Farming:
                    return MobileStrings.ProfileManagement_EmploymentArea_FarmingFishingAndForestry;
                case EmploymentArea.Food:
                    return MobileStrings.ProfileManagement_EmploymentArea_FoodPreparationAndServices;
                case EmploymentArea.Governmen:
                    return MobileStrings.ProfileManagement_EmploymentArea_GovernmentEmployees;
                case EmploymentArea.Healthcare:
                    return MobileStrings.ProfileManagement_EmploymentArea_HealthcareAndMedical;
                case EmploymentArea.Installation:
                    return MobileStrings.ProfileManagement_EmploymentArea_InstallationAndRepair;
                case EmploymentArea.Life:
                    return MobileStrings.ProfileManagement_EmploymentArea_LifePhysicalAndSocialScience;
                case EmploymentArea.Management:
                    return MobileStrings.ProfileManagement_EmploymentArea_Management;
                case EmploymentArea.Military:
                    return MobileStrings.ProfileManagement_EmploymentArea_Military;
                case EmploymentArea.Nurses:
                    return MobileStrings.ProfileManagement_EmploymentArea_Nurses;
                case EmploymentArea.Personal:
                    return MobileStrings.ProfileManagement_EmploymentArea_PersonalCare;
                case EmploymentArea.Production:
                    return MobileStrings.ProfileManagement_EmploymentArea_Production;
                case EmploymentArea.Protective:
                    return MobileStrings.ProfileManagement_EmploymentArea_ProtectiveService;
                case EmploymentArea.Temp:
                    return MobileStrings.ProfileManagement_EmploymentArea_TemporaryAndSeasonal;
                // Transport is a separate member from TransportOrLogistics. It gets its own
                // literal label rather than the resource used for TransportOrLogistics.
                case EmploymentArea.Transport:
                    return "Transport and moving";
                // Banking reads ProfileManagement_Banking. This key lies outside the
                // ProfileManagement_EmploymentArea_ group that the other resource-backed areas
                // use.
                case EmploymentArea.Banking:
                    return MobileStrings.ProfileManagement_Banking;
                // Only values that no case names reach this line. Members whose case breaks never
                // get here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(employmentArea), employmentArea, null);
            }

            // Reached solely through the break cases above, because every other path returns or
            // throws inside the switch.
            return "";
        }
        /// <summary>
        /// Scores an area without consulting ToText. FinancialServices scores 6, Banking 4, and
        /// Administrative, Computers and Legal 2 each. For example, Banking yields 4 while
        /// Accountancy yields 0.
        /// </summary>
        public static int GetScore(this EmploymentArea employmentArea)
        {
            switch (employmentArea)
            {
                case EmploymentArea.Administrative:
                    return 2;
                case EmploymentArea.Banking:
                    return 4;
                case EmploymentArea.FinancialServices:
                    return 6;
                case EmploymentArea.Computers:
                    return 2;
                case EmploymentArea.Legal:
                    return 2;
                // Catches every other member and any out-of-range value, so unlike ToText this
                // method never throws.
                default:
                    return 0;
            }
        }
    }
}
