/*
 * Per-drug guidance data: days, times per day and amount per dose, plus name, shape, ingredients,
 * maker, effect, storage, side-effect text and image URLs. drugCode is a string, though the sample
 * above shows a bare number.
 */
namespace Evdevio.Message.Service
{
    public class DrugTakingGuide
    {
        //'drugCode': 670301491,
        //'drugTakingDays': 10, 
        //'drugTakingCountAday': 1,
        //'drugTakingAmount': 1,
        //'drugName': '로르탄에스정10/12.5밀리그램', 
        //'drugShapeDesc': '(앞면)LTS51/(뒷면)분할선', 
        //'ingredientNames': '로사르탄칼륨, 히드로클로로티아지드',
        //'drugMakerName': '에스케이케미칼(주)', 
        //'drugUnit': '10',
        //'effectGroup': '14', 
        //'effect': '9[고혈압]',
        //'drugKeepManner': '실온보관',
        //'sideEffectEnvelope': '졸음,어지러움,피로감', 
        //'sideEffectA4': '졸음,어지러움,피로감',
        //'specificDrugTakingDesc': '1일 1회', 
        //'shortDiseasCareImageUrl': None}],

        public string drugCode { get; set; }
        public int drugTakingDays { get; set; }
        public int drugTakingCountAday { get; set; }
        /// <summary>
        /// This is a float, so fractional doses such as 0.5 fit; the day and daily-count fields are
        /// int.
        /// </summary>
        public float drugTakingAmount { get; set; }
        public string drugName { get; set; }
        public string drugImageUrl { get; set; }
        public string drugShapeDesc { get; set; }
        public string ingredientNames { get; set; }
        public string drugMakerName { get; set; }
        /// <summary>
        /// drugUnit and effectGroup are strings even when their values look numeric, so compare
        /// them as text.
        /// </summary>
        public string drugUnit { get; set; }
        public string effectGroup { get; set; }
        public string effect { get; set; }
        public string drugKeepManner { get; set; }
        /// <summary>
        /// The envelope and A4 side-effect texts are separate fields; the sample has the same text
        /// in both, but nothing ties them together.
        /// </summary>
        public string sideEffectEnvelope { get; set; }
        public string sideEffectA4 { get; set; }
        public string specificDrugTakingDesc { get; set; }
        /// <summary>
        /// Can be null, as the sample's None shows.
        /// </summary>
        public string shortDiseasCareImageUrl { get; set; }
        public string pictogramImageUrl1 { get; set; }
        public string pictogramImageUrl2 { get; set; }
        public string pictogramImageUrl3 { get; set; }
    }
}
