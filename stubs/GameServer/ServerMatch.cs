// Stand-in for the game's online server: one award match of its data file.
using System.Collections.Generic;

public class ServerMatch
{
    // the match as the game lists it; its awardList holds the prizes, matchNo being the place that wins each
    public EntityAwardRank match;
    // the AI rivals of matchStart
    public List<EntityAwardRankAIInfo> aiList = new List<EntityAwardRankAIInfo>();
    // results it already has (players by their server ids), faster first
    public List<EntityAwardRankItem> rankList = new List<EntityAwardRankItem>();
}
