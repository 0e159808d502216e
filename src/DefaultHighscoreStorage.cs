/*
 * Supplies the game's highscore storage. Create builds one shared factory delegate on its first
 * call and hands it, with the game and the online flag, to the base class's AttachInternal;
 * Factory, the delegate's target, just returns a new instance. The overridden
 * LoadDefaultOnlineScores registers three difficulty game types and fills the online list with a
 * fixed set of entries whose names come from the string table.
 */
using System;
using Microsoft.Xna.Framework;
using Highscores2;

public sealed class DefaultHighscoreStorage : Storage
{
    /// <summary>
    /// Built on the first Create call and reused by every later call, so all attachments share one
    /// delegate instance.
    /// </summary>
    private static FactoryFunction ms_fF = null;

    public DefaultHighscoreStorage()
    {
        // empty
    }

    public static Storage Create( Game game, bool useOnlineData )
    {
        if ( ms_fF == null )
        {
            ms_fF = new FactoryFunction( Factory );
        }

        return AttachInternal( game, useOnlineData, ms_fF );
    }

    #region Overriden functions

    protected override void LoadDefaultOnlineScores()
    {
        // uses default scores and user's names
        DateTime d = new DateTime( 2011, 4, 1, 12, 34, 56 );

        string[] names = new string[] {
            StringTable.Get( 2071840418 ), StringTable.Get( 2071840471 ), StringTable.Get( 2071840508 ),
            StringTable.Get( 2071840483 ), StringTable.Get( 2071840264 ), StringTable.Get( 2071840318 ),
            StringTable.Get( 2071840345 ), StringTable.Get( 2071840334 ), StringTable.Get( 2071840373 ),
            StringTable.Get( 2071839130 ), StringTable.Get( 2071839105 ), StringTable.Get( 2071839154 ),
            StringTable.Get( 2071839143 ), StringTable.Get( 2071839179 ), StringTable.Get( 2071839228 ),
            StringTable.Get( 2071839202 ), StringTable.Get( 2071838997 ), StringTable.Get( 2071839032 ),
            StringTable.Get( 2071839022 ), StringTable.Get( 2071839063 ), StringTable.Get( 2071839101 ),
            StringTable.Get( 2071839072 ), StringTable.Get( 2071838857 ), StringTable.Get( 2071838911 ),
            StringTable.Get( 2071838884 ), StringTable.Get( 2071838922 ), StringTable.Get( 2071838975 ),
            StringTable.Get( 2071838946 ), StringTable.Get( 2071838731 ), StringTable.Get( 2071838780 ),
            StringTable.Get( 2071838762 ), StringTable.Get( 2071838815 ), StringTable.Get( 2071838786 ),
            StringTable.Get( 2071838838 )
        };

        int step;
        string diff;
        Highscore h;

        #region Gametype

        // The three game types are added while holding the lock on the gametypes collection, in
        // the order Easy, Medium, HardCore.
        lock ( gametypes )
        {
            AddGameType( Difficulty.Easy.ToString() );
            AddGameType( Difficulty.Medium.ToString() );
            AddGameType( Difficulty.HardCore.ToString() );
        }

        #endregion

        #region Highscores

        // With 34 names, integer division gives 2 * 34 / 3 = 22 and 34 / 3 = 11, so steps 0 to 11
        // get Easy, 12 to 22 Medium and 23 to 33 HardCore.
        for ( step = 0; step < names.Length; step++ )
        {
            diff = string.Empty;
            if ( step > ( 2 * names.Length ) / 3 )
            {
                diff = Difficulty.HardCore.ToString();
            }
            else if ( step > ( names.Length ) / 3 )
            {
                diff = Difficulty.Medium.ToString();
            }
            else
            {
                diff = Difficulty.Easy.ToString();
            };

            // Every entry shares one timestamp. The numeric arguments grow with step: step 0 gives
            // -100, -500 and 1, and step 33 gives -67, -335 and (int)4.95 + 1 = 5.
            h = new Highscore( d, names[ step ], diff,
                -100 + step, step * 5 - 500,
                ( int )( step * 0.15f ) + 1, string.Empty );
            onlineHighscores.Add( h );
        }

        #endregion
    }

    #endregion

    #region function for Create(.

    /// <summary>
    /// used internally by create, create factory function object
    /// </summary>
    /// <returns></returns>
    private static Storage Factory()
    {
        return new DefaultHighscoreStorage();
    }

    #endregion
}
