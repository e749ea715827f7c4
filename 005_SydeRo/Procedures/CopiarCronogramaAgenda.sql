CREATE PROCEDURE [dbo].[CopiarCronogramaAgenda]
    @IdUsuario INT,
    @IdUsuarioCopia NVARCHAR(MAX) = NULL,
    @DataCopiar DATETIME,
    @ListaDataCopia NVARCHAR(MAX)
AS
BEGIN
    -- Copies the user's active schedule tasks of the day @DataCopiar to each day of
    -- @ListaDataCopia (dates joined by commas) of each user in @IdUsuarioCopia (ids joined by
    -- commas; NULL or empty: the user), making their agenda days when missing and skipping tasks
    -- already there.
    DECLARE @Usuarios NVARCHAR(MAX) = CASE WHEN ISNULL(@IdUsuarioCopia, '') = '' THEN CAST(@IdUsuario AS NVARCHAR(10)) ELSE @IdUsuarioCopia END
    DECLARE @Lista NVARCHAR(MAX) = @ListaDataCopia + ','
    DECLARE @Posicao INT = CHARINDEX(',', @Lista)
    DECLARE @Data DATE

    WHILE @Posicao > 0
    BEGIN
        SET @Data = CAST(LTRIM(RTRIM(LEFT(@Lista, @Posicao - 1))) AS DATE)
        SET @Lista = SUBSTRING(@Lista, @Posicao + 1, LEN(@Lista))
        SET @Posicao = CHARINDEX(',', @Lista)

        INSERT INTO [dbo].[Agenda] (DataReferencia, IdUsuario, IdTipoFuncionalidade, Ativo, DataInclusao)
        SELECT DISTINCT @Data, U.Id, A.IdTipoFuncionalidade, 1, GETDATE()
        FROM [dbo].[Agenda] A
        INNER JOIN [dbo].[Usuario] U ON ',' + @Usuarios + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%'
        WHERE A.IdUsuario = @IdUsuario AND A.Ativo = 1
          AND CAST(A.DataReferencia AS DATE) = CAST(@DataCopiar AS DATE)
          AND EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefasAgenda] T WHERE T.IdAgenda = A.Id AND T.Ativo = 1)
          AND NOT EXISTS (SELECT 1 FROM [dbo].[Agenda] B WHERE B.IdUsuario = U.Id AND B.Ativo = 1
                          AND B.IdTipoFuncionalidade = A.IdTipoFuncionalidade AND CAST(B.DataReferencia AS DATE) = @Data)

        INSERT INTO [dbo].[FacilitiesCronogramaTarefasAgenda] (IdFacilitiesCronogramaTarefas, IdAgenda, Ordem, HorarioInicio, HorarioTermino, IdTipoAgendaRoteiro, Desvio, Ativo, DataInclusao)
        SELECT T.IdFacilitiesCronogramaTarefas, B.Id, T.Ordem, T.HorarioInicio, T.HorarioTermino, T.IdTipoAgendaRoteiro, T.Desvio, 1, GETDATE()
        FROM [dbo].[Agenda] A
        INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] T ON T.IdAgenda = A.Id AND T.Ativo = 1
        INNER JOIN [dbo].[Agenda] B ON B.Ativo = 1 AND B.IdTipoFuncionalidade = A.IdTipoFuncionalidade AND CAST(B.DataReferencia AS DATE) = @Data
                                    AND ',' + @Usuarios + ',' LIKE '%,' + CAST(B.IdUsuario AS VARCHAR(10)) + ',%'
        WHERE A.IdUsuario = @IdUsuario AND A.Ativo = 1
          AND CAST(A.DataReferencia AS DATE) = CAST(@DataCopiar AS DATE)
          AND NOT EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefasAgenda] X WHERE X.IdAgenda = B.Id
                          AND X.IdFacilitiesCronogramaTarefas = T.IdFacilitiesCronogramaTarefas AND X.Ativo = 1)
    END
END
