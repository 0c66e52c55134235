/*
 * Holds a serializable list of piece packs, each pairing a piece type and sex with model, texture
 * and color indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterCreationData : MonoBehaviour
{
    [System.Serializable]
    public class Pack
    {
        public string name;
        public PieceData.Type type;
        public PieceData.Sex sex;
        public int model;
        public int texture;
        public int color;

        public Pack(PieceData.Type _type, PieceData.Sex _sex, int _model, int _texture, int _color)
        {
            // The name joins type, sex and model with spaces; texture and color are left out, so
            // packs differing only in those share a name.
            name = _type + " " + _sex + " " + _model;
            type = _type;
            sex = _sex;
            model = _model;
            texture = _texture;
            color = _color;
        }
    }

    public List<Pack> data;
}
