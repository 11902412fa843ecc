using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections;

namespace MyLibrary
{
  [ToolboxBitmap(typeof(MyListBox), "ListBoxPlus.bmp")]
  public class MyListBox : System.Windows.Forms.ListBox
  {
    #region Variables

    private System.Windows.Forms.ImageList m_objImageList = null;

    private System.Drawing.SolidBrush m_objDefaultForeColorBrush = null;

    private System.Drawing.SolidBrush m_objDefaultForeColorBrushSel = null;

    /// <summary>
    /// Each table maps an item's position in Items to its own setting. A missing key means the item
    /// uses the control's default. The keys must stay in step with Items, which is why every add,
    /// insert and remove goes through these methods.
    /// </summary>
    private Hashtable m_htListeIndiceImageList = null;

    private Hashtable m_htListeIndiceFont = null;

    private Hashtable m_htListeIndiceForeColor = null;

    private Hashtable m_htListeIndiceTag = null;

    private bool m_bNumerotation = false;

    private bool m_bMultiligne = false;

    #endregion Variables

    #region Constructeur

    /// <summary>
    /// Constructeur
    /// </summary>
    public MyListBox()
    {
      m_htListeIndiceImageList = new Hashtable();
      m_htListeIndiceFont = new Hashtable();
      m_htListeIndiceForeColor = new Hashtable();
      m_htListeIndiceTag = new Hashtable();
      // OwnerDrawVariable makes the control call OnMeasureItem once per item, so each item can
      // have its own height from its font, image and wrapping.
      this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      m_objDefaultForeColorBrush = new SolidBrush(this.ForeColor);
      // Selected rows are drawn with the system highlight text colour to contrast with the
      // highlight background painted by DrawBackground.
      m_objDefaultForeColorBrushSel = new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
    }

    #endregion Constructeur

    #region Propriétés

    [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Le contrôle de liste de l'image à partir duquel les lignes seront affichées")]
    public System.Windows.Forms.ImageList ImageList
    {
      get
      {
        return m_objImageList;
      }
      set
      {
        m_objImageList = value;
      }
    }

    /// <summary>
    /// get or set choix de numeroter l lignes
    /// </summary>
    [System.ComponentModel.Description("Ajout une numération au ligne de la ListBox")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Category("Configuration")]
    public bool Numerotation
    {
      get
      {
        return m_bNumerotation;
      }
      set
      {
        m_bNumerotation = value;
      }
    }

    /// <summary>
    /// get or set la multiligne
    /// </summary>
    [System.ComponentModel.Description("Ajout une numération au ligne de la ListBox")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Category("Configuration")]
    public bool Multiligne
    {
      get
      {
        return m_bMultiligne;
      }
      set
      {
        m_bMultiligne = value;
      }
    }

    #endregion Propriétés

    #region Méthodes


    /// <summary>
    /// Récuperer la fonte de l'item de la MyListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <returns>la fonte de l'item</returns>
    public Font GetFont(int _iIndiceItem)
    {
      // A missing entry falls back to the control's Font. This is the same rule OnMeasureItem and
      // OnDrawItem use.
      Font fDefaut = (Font)m_htListeIndiceFont[_iIndiceItem];
      return (fDefaut == null ? this.Font : fDefaut);
    }

    /// <summary>
    /// Récuperer l'indice de l'image de l'item de la MyListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <returns>Indice l'image si Existante sinon -1</returns>
    public int GetImageIndice(int _iIndiceItem)
    {
      // Returns -1 when the item has no image. This is the same value ItemImage accepts to remove
      // one.
      return (m_htListeIndiceImageList[_iIndiceItem] == null ? -1 : (int)m_htListeIndiceImageList[_iIndiceItem]);
    }

    /// <summary>
    /// Récuperer le Tag da la MyListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <returns>tag de l'item</returns>
    public object GetTag(int _iIndiceItem)
    {
      return (m_htListeIndiceTag[_iIndiceItem] == null ? null : m_htListeIndiceTag[_iIndiceItem]);
    }

    /// <summary>
    /// Récuperer la couleur de l'item de la MyListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <returns>couleur de l'item</returns>
    public Color GetColor(int _iIndiceItem)
    {
      // Colours are stored as brushes. This returns the brush's colour, or ForeColor when the item
      // has none.
      return (m_htListeIndiceForeColor[_iIndiceItem] == null ? this.ForeColor : ((SolidBrush)m_htListeIndiceForeColor[_iIndiceItem]).Color);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, int _iIndiceImageList, System.Drawing.Font _fFont, System.Drawing.Color _cColor)
    {
      // The key is Items.Count read before Items.Add, which is the index the new item will get.
      // Hashtable.Add throws if the key is already present.
      m_htListeIndiceImageList.Add(Items.Count, _iIndiceImageList);
      m_htListeIndiceFont.Add(Items.Count, _fFont);
      m_htListeIndiceForeColor.Add(Items.Count, new System.Drawing.SolidBrush(_cColor));
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, System.Drawing.Font _fFont, System.Drawing.Color _cColor)
    {
      m_htListeIndiceFont.Add(Items.Count, _fFont);
      m_htListeIndiceForeColor.Add(Items.Count, new System.Drawing.SolidBrush(_cColor));
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, int _iIndiceImageList, System.Drawing.Color _cColor)
    {
      m_htListeIndiceImageList.Add(Items.Count, _iIndiceImageList);
      m_htListeIndiceForeColor.Add(Items.Count, new System.Drawing.SolidBrush(_cColor));
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, int _iIndiceImageList, System.Drawing.Font _fFont)
    {
      m_htListeIndiceImageList.Add(Items.Count, _iIndiceImageList);
      m_htListeIndiceFont.Add(Items.Count, _fFont);
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAddTag(object _oMyObject, object _Tag)
    {
      m_htListeIndiceTag.Add(Items.Count, _Tag);
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, int _iIndiceImageList)
    {
      m_htListeIndiceImageList.Add(Items.Count, _iIndiceImageList);
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, System.Drawing.Font _fFont)
    {
      m_htListeIndiceFont.Add(Items.Count, _fFont);
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Ajout un item a La ListBox
    /// </summary>
    public void ItemAdd(object _oMyObject, System.Drawing.Color _cColor)
    {
      m_htListeIndiceForeColor.Add(Items.Count, new System.Drawing.SolidBrush(_cColor));
      Items.Add(_oMyObject);
    }

    /// <summary>
    /// Supprimer un item a La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemRemoveAt(int _iIndiceItem)
    {
      // Supprimer la valeur
      m_htListeIndiceImageList.Remove(_iIndiceItem);
      m_htListeIndiceFont.Remove(_iIndiceItem);
      (m_htListeIndiceForeColor[_iIndiceItem] as SolidBrush)?.Dispose();
      m_htListeIndiceForeColor.Remove(_iIndiceItem);
      m_htListeIndiceTag.Remove(_iIndiceItem);
      // Supprimer et deplacer les indices
      DeplacerRetractation(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerRetractation(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerRetractation(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerRetractation(ref m_htListeIndiceTag, _iIndiceItem);

      // Supprimer l'item a la ListBox
      Items.RemoveAt(_iIndiceItem);
    }

    /// <summary>
    /// Rebuilds one per-item table after an item at the given index is removed. Keys above the
    /// index move down by one, keys at or below it keep their place. For example, with 5 items and
    /// index 2 removed, keys 3 and 4 become 2 and 3. Key 2 was already taken out by the caller, so
    /// nothing collides.
    /// </summary>
    private void DeplacerRetractation(ref Hashtable ahHashtable, int _iIndiceActuelle)
    {
      // instancier la hashtable temporaire
      Hashtable htHashtable = new Hashtable();
      // boucler les items de la liste box
      for (int x = 0; x < Items.Count; x++)
      {
        // si l'indice de la hashtable != null
        if (ahHashtable[x] != null)
        {
          // si x superieur a l'indice a sauvgarder
          if (x > _iIndiceActuelle)
          {
            // sauvegarder la valeur dans la table standard
            htHashtable.Add(x - 1, ahHashtable[x]);
          }
          // si x inferieur ou egal a l'indice a sauvgarder
          else
          {
            // sauvegarder la valeur dans la table standard
            htHashtable.Add(x, ahHashtable[x]);
          }
        }
      }
      // retrurner la table trier
      ahHashtable = htHashtable;
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, int _iIndiceImageList, System.Drawing.Font _fFont, System.Drawing.Color _cColor, object _Tag)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);
      // Inserer les valeur dans les table
      m_htListeIndiceImageList.Add(_iIndiceItem, _iIndiceImageList);
      m_htListeIndiceFont.Add(_iIndiceItem, _fFont);
      m_htListeIndiceForeColor.Add(_iIndiceItem, new System.Drawing.SolidBrush(_cColor));
      m_htListeIndiceTag.Add(_iIndiceItem, _Tag);
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, int _iIndiceImageList, System.Drawing.Font _fFont, System.Drawing.Color _cColor)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);
      // Inserer les valeur dans les table
      m_htListeIndiceImageList.Add(_iIndiceItem, _iIndiceImageList);
      m_htListeIndiceFont.Add(_iIndiceItem, _fFont);
      m_htListeIndiceForeColor.Add(_iIndiceItem, new System.Drawing.SolidBrush(_cColor));
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, int _iIndiceImageList, System.Drawing.Font _fFont)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);
      // Inserer les valeur dans les table
      m_htListeIndiceImageList.Add(_iIndiceItem, _iIndiceImageList);
      m_htListeIndiceFont.Add(_iIndiceItem, _fFont);
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, int _iIndiceImageList)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);
      // Inserer les valeur dans les table
      m_htListeIndiceImageList.Add(_iIndiceItem, _iIndiceImageList);
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, System.Drawing.Font _fFont, System.Drawing.Color _cColor)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);

      // Inserer les valeur dans les table
      m_htListeIndiceFont.Add(_iIndiceItem, _fFont);
      m_htListeIndiceForeColor.Add(_iIndiceItem, new System.Drawing.SolidBrush(_cColor));
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, System.Drawing.Font _fFont)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);
      // Inserer les valeur dans les table
      m_htListeIndiceFont.Add(_iIndiceItem, _fFont);
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Insérer un item à La ListBox
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    public void ItemInsertAt(int _iIndiceItem, object _oMyObject, System.Drawing.Color _cColor)
    {
      // Déplacer les indices pour faire une place pour l ajout
      DeplacerAvancement(ref m_htListeIndiceImageList, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceFont, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceForeColor, _iIndiceItem);
      DeplacerAvancement(ref m_htListeIndiceTag, _iIndiceItem);
      // Inserer les valeur dans les table
      m_htListeIndiceForeColor.Add(_iIndiceItem, new System.Drawing.SolidBrush(_cColor));
      // inserer l'objet a la listebox
      Items.Insert(_iIndiceItem, _oMyObject);
    }

    /// <summary>
    /// Rebuilds one per-item table to open a free key at the given index. Keys at or above it move
    /// up by one, keys below it keep their place. For example, inserting at 1 among 3 items moves
    /// keys 1 and 2 to 2 and 3, so key 1 is free for the Add that follows.
    /// </summary>
    private void DeplacerAvancement(ref Hashtable ahHashtable, int _iIndiceActuelle)
    {
      // instancier la hashtable temporaire
      Hashtable htHashtable = new Hashtable();
      // boucler les items de la liste box
      for (int x = 0; x < Items.Count; x++)
      {
        // si l'indice de la hashtable != null
        if (ahHashtable[x] != null)
        {
          // si x superieur ou egal a l'indice prec de sauvgarder
          if (x >= _iIndiceActuelle)
          {
            // sauvegarder la valeur dans la table standard
            htHashtable.Add(x + 1, ahHashtable[x]);
          }
          // si x inferieur a l'indice a sauvgarder
          else
          {
            // sauvegarder la valeur dans la table standard
            htHashtable.Add(x, ahHashtable[x]);
          }
        }
      }
      // retrurner la table trier
      ahHashtable = htHashtable;
    }

    /// <summary>
    /// Modifer l'image
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <param name="_iIndiceImage">Indice de l'image</param>
    public void ItemImage(int _iIndiceItem, int _iIndiceImage)
    {
      // An image index of -1 means "no image". It removes the entry, or does nothing if the item
      // has none, so the item falls back to drawing without an image.
      if (m_htListeIndiceImageList[_iIndiceItem] == null)
      {
        if (_iIndiceImage == -1) return;
        m_htListeIndiceImageList.Add(_iIndiceItem, _iIndiceImage);
      }
      else
      {
        if (_iIndiceImage == -1)
        {
          m_htListeIndiceImageList.Remove(_iIndiceItem);
        }
        else
        {
          m_htListeIndiceImageList[_iIndiceItem] = _iIndiceImage;
        }
      }
      this.RefreshItem(_iIndiceItem);
    }

    /// <summary>
    /// Modifer le tag
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <param name="_sTag">Tag</param>
    public void ItemTag(int _iIndiceItem, object _sTag)
    {
      // A null tag removes the entry, and a null on an item without a tag does nothing.
      if (m_htListeIndiceTag[_iIndiceItem] == null)
      {
        if (_sTag == null) return;
        m_htListeIndiceTag.Add(_iIndiceItem, _sTag);
      }
      else
      {
        if (_sTag == null)
        {
          m_htListeIndiceTag.Remove(_iIndiceItem);
        }
        else
        {
          m_htListeIndiceTag[_iIndiceItem] = _sTag;
        }
      }
      this.RefreshItem(_iIndiceItem);
    }

    /// <summary>
    /// Modifer la Fonte de l'item
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <param name="_fFont">fonte</param>
    public void ItemFont(int _iIndiceItem, System.Drawing.Font _fFont)
    {
      // A null font removes the entry, so the item goes back to the control's Font.
      if (m_htListeIndiceFont[_iIndiceItem] == null)
      {
        if (_fFont == null) return;
        m_htListeIndiceFont.Add(_iIndiceItem, _fFont);
      }
      else
      {
        if (_fFont == null)
        {
          m_htListeIndiceFont.Remove(_iIndiceItem);
        }
        else
        {
          m_htListeIndiceFont[_iIndiceItem] = _fFont;
        }
      }

      this.RefreshItem(_iIndiceItem);
    }

    /// <summary>
    /// Modifer la Couleur de l'item
    /// </summary>
    /// <param name="_iIndiceItem">Indice de l'item</param>
    /// <param name="_cColor">couleur</param>
    public void ItemColor(int _iIndiceItem, System.Drawing.Color _cColor)
    {
      // Color.Empty removes the entry, so the item goes back to the default brush that follows
      // ForeColor.
      if (m_htListeIndiceForeColor[_iIndiceItem] == null)
      {
        if (_cColor == System.Drawing.Color.Empty) return;
        m_htListeIndiceForeColor.Add(_iIndiceItem, new System.Drawing.SolidBrush(_cColor));
      }
      else
      {
        // The brush stored for this item is released before it is removed or replaced.
        ((SolidBrush)m_htListeIndiceForeColor[_iIndiceItem]).Dispose();
        if (_cColor == System.Drawing.Color.Empty)
        {
          m_htListeIndiceForeColor.Remove(_iIndiceItem);
        }
        else
        {
          // A new brush replaces the one stored for this item.
          m_htListeIndiceForeColor[_iIndiceItem] = new System.Drawing.SolidBrush(_cColor);
        }
      }

      this.RefreshItem(_iIndiceItem);
    }


    /// <summary>
    /// Supprimer l'item qui est sélectionné
    /// </summary>
    public void ClearSelected()
    {
      // Does nothing when no item is selected. Only the item at SelectedIndex is removed.
      if (this.SelectedIndex < 0) return;
      ItemRemoveAt(this.SelectedIndex);
    }

    /// <summary>
    /// Supprimer tous les items de la listbox
    /// </summary>
    public void ItemsClear()
    {
      // All four tables are cleared together with Items, so no stale keys are left to attach to
      // items added later.
      Items.Clear();
      foreach (SolidBrush brush in m_htListeIndiceForeColor.Values) brush.Dispose();
      m_htListeIndiceForeColor.Clear();
      m_htListeIndiceFont.Clear();
      m_htListeIndiceImageList.Clear();
      m_htListeIndiceTag.Clear();
    }

    #endregion Méthodes

    #region Méthodes Surchargées

    /// <summary>
    /// Surcharge du changement de la couleur du texte
    /// </summary>
    /// <param name="e">Paramétre de l'évenement</param>
    protected override void OnForeColorChanged(System.EventArgs e)
    {
      // The default brush is changed in place, so items without their own colour follow the new
      // ForeColor on the next paint.
      m_objDefaultForeColorBrush.Color = this.ForeColor;
      base.OnForeColorChanged(e);
    }

    /// <summary>
    /// Surcharge de la mesure de chaque élément de la liste
    /// </summary>
    /// <param name="e">Paramétre de l'évenement</param>
    protected override void OnMeasureItem(System.Windows.Forms.MeasureItemEventArgs e)
    {
      // In the designer, or with no items, the default measuring is used and the tables are not
      // read.
      if (this.DesignMode || Items.Count == 0) { base.OnMeasureItem(e); return; }
      System.Drawing.Font fItem = (m_htListeIndiceFont[e.Index] == null ? this.Font : (Font)m_htListeIndiceFont[e.Index]);

      // Numbering is zero-based and is part of the measured text, so it also widens the row and
      // counts toward wrapping.
      string sNumber = (m_bNumerotation ? "Ligne " + e.Index + " : " : string.Empty);
      SizeF stText = e.Graphics.MeasureString(sNumber + Items[e.Index].ToString(), fItem);

      if (m_htListeIndiceImageList[e.Index] != null)
      {
        // Reserves room for the image in front of the text, plus one pixel of spacing.
        stText.Width = stText.Width + (m_objImageList.ImageSize.Width + 1);
      }
      if (!m_bMultiligne)
      {
        e.ItemWidth = (int)stText.Width;
        e.ItemHeight = (int)stText.Height;
        // The horizontal extent only ever grows here. It is raised when an item is wider than the
        // control and wider than the current extent.
        if (HorizontalScrollbar && this.Width < e.ItemWidth && e.ItemWidth > HorizontalExtent)
        {
          HorizontalExtent = e.ItemWidth;
        }
      }
      else
      {
        // The number of lines is the measured width divided by the usable width, rounded down,
        // plus one. The usable width leaves out the same 15 pixels that OnDrawItem takes off. For
        // example, text 250 wide in a client area 115 wide gives 100 usable, floor(2.5)+1 = 3
        // lines; with a line height of 13 that is 39.
        e.ItemHeight = Math.Max(e.ItemHeight, (int)stText.Height * ((int)(Math.Floor(stText.Width / (this.ClientSize.Width - 15))) + 1));
        if (m_htListeIndiceImageList[e.Index] != null)
        {
          // Keeps the row at least as tall as its image plus one pixel, even when the text fits on
          // one line.
          e.ItemHeight = Math.Max(e.ItemHeight, m_objImageList.ImageSize.Height + 1);
        }
      }
      base.OnMeasureItem(e);
    }

    /// <summary>
    /// Surcharge du dessin de chaque élément de la liste
    /// </summary>
    /// <param name="e">Paramétre de l'évenement</param>
    protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
    {
      // This exits early only when both conditions hold, unlike OnMeasureItem.
      if (this.DesignMode && Items.Count == 0) { base.OnDrawItem(e); return; }
      // Draw the standard background
      e.DrawBackground();
      e.DrawFocusRectangle();

      // Calcul bounds
      Rectangle r = e.Bounds;
      // 15 pixels are held back on the right. The multiline height calculation in OnMeasureItem
      // uses the same amount.
      r.Width = r.Width - 15;
      // An index of -1 means there is no item to draw, so only the background and focus rectangle
      // are painted.
      if (e.Index != -1)
      {
        System.Drawing.SolidBrush objBrush;
        // Determine Forecolor (Get Specical color of index or base color)
        if (GetSelected(e.Index))
        {
          objBrush = m_objDefaultForeColorBrushSel;
        }
        else
        {
          if (m_htListeIndiceForeColor[e.Index] != null)
          {
            objBrush = (SolidBrush)m_htListeIndiceForeColor[e.Index];
          }
          else
          {
            objBrush = m_objDefaultForeColorBrush;
          }
        }

        // Get Font
        System.Drawing.Font fItem = (m_htListeIndiceFont[e.Index] == null ? this.Font : (Font)m_htListeIndiceFont[e.Index]);

        string sNumber = (m_bNumerotation ? "Ligne " + e.Index + " : " : string.Empty);
        // Dessiner avec l'image
        if (m_htListeIndiceImageList[e.Index] != null)
        {
          // The text rectangle is moved to the right of the image, one pixel past its width.
          r.X = e.Bounds.X + m_objImageList.ImageSize.Width + 1;
          m_objImageList.Draw(e.Graphics, e.Bounds.X, e.Bounds.Y, (int)m_htListeIndiceImageList[e.Index]);
          e.Graphics.DrawString(sNumber + Items[e.Index].ToString(), fItem, objBrush, r);
        }
        else
        {
          e.Graphics.DrawString(sNumber + Items[e.Index].ToString(), fItem, objBrush, e.Bounds);
        }
      }

      base.OnDrawItem(e);
    }

    /// <summary>
    /// Surcharge du changement de la taille du controle
    /// </summary>
    /// <param name="e">Paramétre de l'évenement</param>
    protected override void OnSizeChanged(EventArgs e)
    {
      // Repaints on resize, because wrapped text and the 15-pixel margin depend on the width;
      // wrapped rows are measured again for the new width.
      if (m_bMultiligne) this.RefreshItems();
      this.Invalidate();
      base.OnSizeChanged(e);
    }

    /// <summary>
    /// Surcharge du changement de la valeur selectionnée
    /// </summary>
    /// <param name="e">Paramétre de l'évenement</param>
    protected override void OnSelectedIndexChanged(System.EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      // Repaints the whole control, so the previously selected row loses its highlight colour.
      this.Invalidate();
    }

    /// <summary>
    /// Surcharge du click
    /// </summary>
    /// <param name="e">Paramétre de l'évenement</param>
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      this.Invalidate();
      base.OnMouseDown(e);
    }

    /// <summary>
    /// Métode pour libérer les objetrs utilisés au démarrage
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        m_objDefaultForeColorBrush.Dispose();
        m_objDefaultForeColorBrushSel.Dispose();
        foreach (SolidBrush brush in m_htListeIndiceForeColor.Values) brush.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Méthodes Surchargées
  }
}
