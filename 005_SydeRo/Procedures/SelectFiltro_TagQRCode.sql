CREATE PROCEDURE [dbo].[SelectFiltro_TagQRCode]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- QR code tag filter options: the active tasks of the company's active facilities schedules that carry a QR code, by code.
    SELECT T.Id, T.QRCode AS Nome
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    WHERE FC.IdEmpresa = @IdEmpresa AND FC.Ativo = 1 AND T.Ativo = 1 AND ISNULL(T.QRCode, '') <> ''
    ORDER BY T.QRCode
END
