using System;
using System.Windows.Forms;


namespace Library
{
	public static class DataGridExtender
	{
		/// <summary>
		/// DataGridView "Forced" scroll to given position, works ok for initial
		/// cell position - begins editing moves carret to the begining of the cell
		/// situation is diffrent when cell is already in edit mod.
		/// </summary>
		/// <param name="grid">grid which will get a force on scroll bar.</param>
		/// <param name="position">position in which to set up carret</param>
		/// <returns>
		/// Returns true when cell under position that can be scrolled - eg. is a DataGridViewTextBoxCell
		/// Returns false in other cases.
		/// </returns>
		public static Boolean SetCursorPosition(this DataGridView grid,int position) {
			if (grid.CurrentCell is DataGridViewTextBoxCell cell)
            {
				if (!cell.IsInEditMode) {
					grid.CurrentCell = cell;
					// false keeps the text unselected so only the caret is placed.
					grid.BeginEdit(false);
					
				}
				// Editing may not start, or the editor may not be a TextBox; then nothing moves.
				if (!(grid.EditingControl is TextBox box))
					return false;
				// Larger values are clamped to the text length; negative values throw
				// ArgumentOutOfRangeException.
				box.SelectionStart = position;
				box.SelectionLength = 0;
				return true;
			}
			return false;
		}
	} 
}
