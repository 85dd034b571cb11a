/*
 * Each member carries its wire string in a PurpleBoxArgument attribute, for example
 * GeneralPurpleId maps to "general_purple_id".
 */
namespace Formula.Agents.Models
{
    public enum PurpleTalkSettingCommand
    {
        [PurpleBoxArgument("alert")]
        Alert,

        [PurpleBoxArgument("general_profile_edit")]
        GeneralProfileEdit,

        [PurpleBoxArgument("general_purple_id")]
        GeneralPurpleId
    }
}
