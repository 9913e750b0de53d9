namespace GraphEditor
{
    /// <summary>
    /// Тип участка: порядок совпадает с пунктами comboBoxType страницы участка
    /// </summary>
    enum TypesOfEdge
    {
        проектируемый,
        подлежащий_замене,
        существующий
    }
}
