/*
 * Builds a 16 by 16 Unity texture from a table of eight-digit hex strings and caches it in a
 * static field, so every caller of Texture shares one object. The Texture getter creates it on
 * first use, CreateColors turns the table into a flat Color array, and ColorFromString parses each
 * string as red, green, blue and alpha bytes.
 */
using UnityEngine;
using System;

namespace fenteLix.Unity.Util {
	public class Logo {
		/// <summary>
		/// Stays null until the first Texture read; after that the same texture is returned on
		/// every call.
		/// </summary>
		protected static Texture2D _texture;
		protected static int width = 16;
		protected static int height = 16;
		/// <summary>
		/// Indexed [row, column]; table row 0 goes to pixel row y = 0, which Unity's SetPixels
		/// treats as the bottom, so the table reads upside down relative to the image. Each row
		/// needs at least width entries.
		/// </summary>
		protected static string[,] cs = new string[,] {
			{"FF8080FF", "FF0000FF", "FF8080FF", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "FFFF8080", "FF8080FF", "FF0000FF", "FF0000FF", "FF0000FF", "AAAAAAFF"},
			{"FFFF8080", "FFFF8080", "FF8080FF", "FF0000FF", "FF0000FF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FF0000FF", "FF0000FF", "FFFF8080", "FFFF8080", "FFFF8080", "FF0000FF", "AAAAAAFF"},
			{"AAAAAAFF", "FFFF8080", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "FFFFFFFF", "FF8080FF", "FFFF8080", "FFFF8080", "FFFF8080"},
			{"AAAAAAFF", "FFFF8080", "FFFF8080", "FFFF8080", "AAAAAAFF", "FFFFFFFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "FF000000", "FFFF8080", "FFFF8080", "AAAAAAFF", "FF000000"},
			{"AAAAAAFF", "FF8080FF", "FF0000FF", "FFFF8080", "AAAAAAFF", "FF000000", "FFA5A5D7", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "FF8080FF", "FFFF8080", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "FFA5A5D7", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "FF0000FF", "FFFF8080", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "FF0000FF", "FFFF8080", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "FF0000FF", "FFFF8080", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "AAAAAAFF", "FFFFFFFF", "FF8080FF", "FF0000FF", "FFFF8080", "FFFFFFFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "FFFFFFFF", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "AAAAAAFF", "FF8080FF", "FF0000FF", "FFFF8080", "FFFFFFFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFFFFFF", "FF0000FF", "FFFF8080", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF"},
			{"AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF", "FFFF8080", "FFFF8080", "AAAAAAFF", "AAAAAAFF", "AAAAAAFF"},
		};

		public static Texture2D Texture {
			get {
				if ( _texture == null ) {
					_texture = new Texture2D( width, height );
					_texture.SetPixels( CreateColors() );
					// Apply uploads the pixels set above to the GPU; without it the texture would
					// still show its initial contents.
					_texture.Apply();
				}
				return _texture;
			}
		}
		protected static Color[] CreateColors() {
			// Entries not written below keep the default Color, with all channels zero, so they
			// are fully transparent.
			Color[] result = new Color[width * height];
			// The table holds 15 rows; the missing top row stays blank.
			for ( int y = 0; y < cs.GetLength( 0 ); ++y ) {
				for ( int x = 0; x < width; ++x ) {
					// Row-major layout: pixel (x, y) lives at x + y * width, e.g. x = 3, y = 2
					// gives 3 + 32 = 35, matching the order SetPixels expects.
					result[x + y * width] = ColorFromString( Logo.cs[y, x] );
				}
			}
			return result;
		}
		/// <summary>
		/// Reads four two-digit hex pairs in the order R, G, B, A and scales each from 0–255 to
		/// 0–1, e.g. "80" gives 128 / 255 ≈ 0.502. Strings shorter than eight characters or with
		/// non-hex digits throw.
		/// </summary>
		protected static Color ColorFromString( string s ) {
			return new Color( Convert.ToInt32( s.Substring( 0, 2 ), 16 ) / 255.0f,
				Convert.ToInt32( s.Substring( 2, 2 ), 16 ) / 255.0f,
				Convert.ToInt32( s.Substring( 4, 2 ), 16 ) / 255.0f, Convert.ToInt32( s.Substring( 6, 2 ), 16 ) / 255.0f );

		}
	}
}
