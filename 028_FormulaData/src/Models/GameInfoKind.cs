namespace Formula.Data.Models
{
    /// <summary>
    /// Index of game info entries; InfoMax counts the entries and is not a real kind.
    /// </summary>
    public enum GameInfoKind
    {
        InfoPostPageUrl = 0,        //Forum에 매칭하는 GameInfo : 숫자, GAMECODE_NUMBER, Released
        InfoLangArgument = 1,       //게임 실행시 인자값
        InfoLangPak = 2,            //과거 언어팩 설정시 쓰던 값
        InfoLevelUpdate = 3,        //runtime realm info 를 현재 board, BBS에 표시하기 위한 MemberLevelUpdate 주소
        InfoMailTemplate = 4,       //고객센터 문의하기 외부 SW의 문의하기 메일 템플릿 값
        InfoMax = 5,
    }
}
