/*
 * Lists the seven piece kinds that GetChessTypeByName maps names onto.
 */
namespace ChessNewInstance
{
    /// <summary>
    /// 棋子类型
    /// </summary>
    public enum ChessType
    {
        Bing = 0,
        Pao = 1,
        Che = 2,
        Ma = 3,
        Xiang = 4,
        Shi = 5,
        Jiang = 6,
    }
}
