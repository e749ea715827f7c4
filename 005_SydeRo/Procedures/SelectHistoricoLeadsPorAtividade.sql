CREATE PROCEDURE [dbo].[SelectHistoricoLeadsPorAtividade]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The active history entries of the company's leads recorded in the period, counted per
    -- activity type, by type name; the lists narrow them by the entry's user.
    SELECT T.Nome, COUNT(*) AS Qtde
    FROM [dbo].[HistoricoLead] H
    INNER JOIN [dbo].[Lead] L ON L.Id = H.IdLead
    INNER JOIN [dbo].[TipoAtividadeLead] T ON T.Id = H.IdTipoAtividadeLead
    WHERE L.IdEmpresa = @IdEmpresa
      AND H.Ativo = 1
      AND CAST(H.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(H.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = H.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY T.Nome
    ORDER BY T.Nome
END
